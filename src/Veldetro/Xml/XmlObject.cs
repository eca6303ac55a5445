/*
 * Builds typed objects from XmlDocument nodes by reflection. LoadXmlNode passes each attribute and
 * child element to AssignValue. AssignValue finds the property tagged with a MusicXmlAttribute
 * that lists that tag name, and parses the text into the property's type. Nested XmlObject types
 * are built recursively through ExtendChildObject and CreateFromXmlNode, which call LoadXmlNode
 * again. The tagged-property lists are cached per runtime type in a static dictionary. CopyFrom
 * and the Collapse extensions merge several parsed nodes of one type into a single new object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core.Utils;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Exceptions;

namespace Veldetro.Xml
{
	public abstract class XmlObject : TransientObject
	{
		/// <summary>
		/// The cache is keyed by the concrete runtime type, so each subclass scans its own
		/// properties once and all later lookups reuse that list.
		/// </summary>
		private static readonly ConcurrentDictionary<Type, List<PropertyInfo>> _xmlProperties = new ConcurrentDictionary<Type, List<PropertyInfo>>();
		
		
		protected string? _nodeType;
		protected XmlNode? _node; // source xml node for this object

		protected abstract Dictionary<string, Type> XmlTypes { get; }

		protected XmlObject() : base(null)
		{
		}

		public string ToXmlString()
		{
			// Returns an empty string when no node has been loaded, for example on an object built
			// with a null node.
			return _node?.OuterXml ?? "";
		}

		/// <summary>
		/// Attributes are assigned before child elements, so a child element with the same tag as
		/// an attribute sets the property last.
		/// </summary>
		protected virtual void LoadXmlNode(XmlNode node)
		{
			_nodeType = node.Name;
			_node = node;
			if (node.Attributes != null)
				foreach (XmlAttribute attribute in node.Attributes)
					LoadAttribute(attribute);

			foreach (XmlNode child in node.ChildNodes)
				LoadChildNode(child);
		}

		internal List<PropertyInfo> XmlProperties => GetXmlProperties(GetType());
		
		private static List<PropertyInfo> GetXmlProperties(Type t)
		{
			// Only public properties that carry at least one MusicXmlAttribute are kept; every
			// other property is invisible to loading and merging.
			return _xmlProperties.GetOrAdd(t, t2 => t2.GetProperties().Where(p => p.GetCustomAttributes<MusicXmlAttribute>().Any()).ToList());
		}

		internal PropertyInfo? GetXmlProperty(string key)
		{
			// This is a linear scan per key, and the first property whose attribute lists the tag
			// wins if several list it.
			return XmlProperties.FirstOrDefault(p => p.GetCustomAttributes<MusicXmlAttribute>().Any(a => a.XmlTagNames.Contains(key)));
		}

		protected virtual void AssignValue(string key, string val, XmlNode? child = null)
		{
			// This is preset so that the catch block can still print a type when a failure happens
			// before the property is resolved.
			Type type = null!;
			try
			{
				PropertyInfo? property = GetXmlProperty(key);
				if (property == null)
				{
					// An unmatched key with an empty value, such as an empty unknown element, is
					// dropped silently; a non-empty one is only logged, never thrown.
					if (val == "") return;
					ZContexts.Warning(Log, "[XML] <{type}> has unknown {t2}: {key}={val}", _nodeType, child != null ? "child" : "attribute", key, val);
					return;
				}

				type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
				var isList = type.IsListType();
				// For a list property the element type is what gets parsed, and the value is
				// appended further down instead of replacing the list.
				type = isList ? TypeUtils.GetListType(type) : type;

				object? parsed = null;
				// Parse failures, such as "abc" for an int or an empty value for char, are caught
				// below and rethrown as InternalZException.
				if (type == typeof(string)) parsed = val;
				else if (type == typeof(char)) parsed = val[0];
				else if (type == typeof(int)) parsed = int.Parse(val);
				else if (type == typeof(uint)) parsed = uint.Parse(val);
				else if (type == typeof(short)) parsed = short.Parse(val);
				else if (type == typeof(ushort)) parsed = ushort.Parse(val);
				else if (type == typeof(decimal)) parsed = decimal.Parse(val);
				else if (type == typeof(bool)) parsed = MaybeParseBool(val);
				else if (type == typeof(float)) parsed = float.Parse(val);
				else if (type == typeof(DateTime)) parsed = Convert.ToDateTime(val);
				else if (type.IsSubclassOf(typeof(XmlObject)) && !type.IsAbstract)
					parsed = ExtendChildObject(type, child, isList ? null : (XmlObject)property.GetValue(this));
				else if (XmlTypes.ContainsKey(key))
				{
					// XmlTypes maps the tag to a concrete type when the property's own type is
					// abstract or is not an XmlObject.
					type = XmlTypes[key];
					parsed = ExtendChildObject(type, child, isList ? null : (XmlObject)property.GetValue(this));
				}
				else
					throw new ParseMusicXmlException(Context, $"[XML] <{_nodeType}> cannot convert '{val}' to {type} for {key} in {String.Join(", ", XmlTypes.Keys)}");

				if (isList)
				{
					// A null list is created with the property's declared type, which therefore
					// needs a parameterless constructor.
					var list = property.GetValue(this) ?? Activator.CreateInstance(property.PropertyType);
					if (list == null)
						throw new InternalZException(Context, $"Failed to create {property.PropertyType}");
					list.GetType().GetMethod("Add").Invoke(list, new[] { parsed });
					parsed = list;
				}

				property.SetValue(this, parsed);
			}
			catch (Exception e)
			{
				// Every failure, including the ParseMusicXmlException above, reaches callers
				// wrapped in an InternalZException.
				throw new InternalZException(Context, $"[XML] <{_nodeType}> cannot convert '{val}' to {type} for {key} because: {e.Message}", e);
			}
		}

		protected virtual void LoadChildNode(XmlNode child)
		{
			// Other non-element nodes, such as "#text", still reach AssignValue under their node
			// name and are logged if no property claims them.
			if (child.Name == "#comment") return; // never auto-assign comments
			AssignValue(child.Name, child.InnerText, child); 
		}

		protected virtual void LoadAttribute(XmlAttribute attribute)
		{
			AssignValue(attribute.Name, attribute.Value);
		}

		private static XmlObject CreateFromXmlNode(IZContext context, Type type, XmlNode? node)
		{
			var obj = (XmlObject?)Activator.CreateInstance(type)
			          ?? throw new InternalZException(context, $"Failed to create {type}");
			// Context is set before loading so that warnings and exceptions raised while reading
			// the node use it; a null node yields an empty object.
			obj.Context = context;
			if (node != null) obj.LoadXmlNode(node);
			return obj;
		}
		
		protected static TXml CreateFromXmlNode<TXml>(IZContext context, XmlNode? node) where TXml : XmlObject, new()
		{
			return (TXml)CreateFromXmlNode(context, typeof(TXml), node);
		}

		private object ExtendChildObject(Type type, XmlNode? node, XmlObject? child, bool allowMultiple = true)
		{
			if (child == null)
				child = CreateFromXmlNode(Context, type, node);
			else if (!allowMultiple)
				throw new ParseMusicXmlException(Context, $"<{_nodeType}> may only contain one <{node?.Name}>");
			else if (node != null) child.LoadXmlNode(node);

			return child;
		}

		protected virtual bool? MaybeParseBool(string? str)
		{
			if (str == null) return null;
			// An empty value counts as true. "NO" lowercases to false, "Yes" to true, and an
			// unrecognised string such as "maybe" gives null.
			if (str == "") return true;
			str = str.ToLower();
			if (str == "no" || str == "false") return false;
			if (str == "yes" || str == "true") return true;
			return bool.TryParse(str, out var parsed) ? parsed : null;
		}

		internal PropertyInfo EnsureXmlProperty(string key)
		{
			return GetXmlProperty(key) ?? throw new ParseMusicXmlException(Context, "[XML] <" + _nodeType + "> does not contain: '" + key + "'");
		}

		/// <summary>
		///  Merge nodes with the same name to facilitate collapsing notes
		/// </summary>
		internal void CopyFrom(XmlObject other)
		{
			foreach (PropertyInfo propertyInfo in XmlProperties)
			{
				// Null values in the other object leave this object's value untouched, so merging
				// never clears a property.
				var val = propertyInfo.GetValue(other);
				if (val != null)
				{
					if (val.GetType().IsEnumerableType<XmlObject>())
					{
						var list = (System.Collections.IEnumerable) val;
						// Collections are appended instead of replaced. Example: this holds [a]
						// and other holds [b, c], so the result is [a, b, c]; a missing collection
						// here is created with the other's collection type.
						var c = propertyInfo.GetValue(this) ?? Activator.CreateInstance(val.GetType());
						var add = val.GetType().GetMethod("Add");
						foreach (XmlObject item in list)
						{
							add.Invoke(c, new object[] { item });
						}

						val = c;
					}
					propertyInfo.SetValue(this, val);
				}
			}
		}

		internal static Dictionary<string, Type> GetTypeMap<TXml>()
		{
			// The keys come from ToKebabCase of each concrete subclass name, lowercased; two
			// classes that map to the same key make ToDictionary throw.
			return typeof(TXml).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(TXml)) && !t.IsAbstract).ToDictionary(t => t.Name.ToKebabCase(abbrToWord: true).ToLower(), t => t);
		}
	}
	
	public static class Xmls
	{
		public static MXml? ToMusicXmlObject(this XmlNode node, IZContext context)
		{
			return MXml.CreateFromXmlNodeType(context, node);
		}
        
		public static MusicXmlDocument? ToMusicXmlScore(this XmlDocument document, IZContext context)
		{
			return new MusicXmlDocument(context, document, null);
		}

		public static TMXml? GetCollapsedNode<TMXml>(this IEnumerable<MXml> mXml) where TMXml : MXml, new()
		{
			return mXml.Where(m => m is TMXml).Cast<TMXml>().Collapse<TMXml>();
		}
		
		public static TMXml? Collapse<TMXml>(this IEnumerable<TMXml> mXml) where TMXml : MXml, new()
		{
			// The sequence is materialised once, so it is enumerated only a single time.
			var elements = mXml as TMXml[] ?? mXml.ToArray();
			if (!elements.Any()) return null;

			// The result is always a new object. Later elements overwrite scalar properties and
			// add to collections, and Context is taken from the first element.
			TMXml base_node = new TMXml();
			base_node.Context = elements.First().Context;
			foreach (var node in elements) 
				base_node.CopyFrom(node);

			return base_node;
		}
	}
}
