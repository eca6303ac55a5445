/*
 * Infers a rough schema from sample XML. Elements are grouped by name, and for each name it
 * records the attribute names seen, whether text appears, and which child elements occur. For each
 * child it also records whether that child ever repeats under one parent. FromNode recurses
 * through a static name-keyed dictionary, which Parse clears before and after each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Veldetro.Xml
{
	public class XmlSchema
	{
		public string Name { get; }
		public bool HasText { get; private set; }
		public List<string> Attributes { get; } = new List<string>();
		
		/// <summary>
		/// The bool is true once any single parent instance contained that child name more than
		/// once.
		/// </summary>
		public Dictionary<string, Tuple<XmlSchema, bool>> Children { get; } = new Dictionary<string, Tuple<XmlSchema, bool>>();

		private XmlSchema(string name)
		{
			Name = name;
		}

		private static XmlSchema ForType(string name)
		{
			if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("Node: " + name);
			
			// One schema object exists per element name, so same-named elements at different
			// depths merge into one entry.
			if (!_schemas.ContainsKey(name)) _schemas[name] = new XmlSchema(name);
			return _schemas[name];
		}

		private static readonly Dictionary<string, XmlSchema> _schemas = new Dictionary<string, XmlSchema>();
		
		private static XmlSchema FromNode(XmlNode node)
		{
			XmlSchema schema = ForType(node.Name);
			
			if (node.Attributes != null) 
				foreach (XmlAttribute attr in node.Attributes)
					if (!schema.Attributes.Contains(attr.Name))
						schema.Attributes.Add(attr.Name);
			
			HashSet<string> need = new HashSet<string>();
			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.Name == "#text") 
					schema.HasText = true;
				else
				{
					bool nowNeed = schema.Children.ContainsKey(child.Name) && schema.Children[child.Name].Item2;
					// Example: for <a><b/><b/></a> the first b is stored as false and the second
					// as true. A later <a><b/></a> keeps true through nowNeed.
					schema.Children[child.Name] = new Tuple<XmlSchema, bool>(FromNode(child), nowNeed || need.Contains(child.Name));
					need.Add(child.Name);
				}
			}

			return schema;
		}
		
		public static List<XmlSchema> Parse(params XmlNode[] nodes)
		{
			_schemas.Clear();
			foreach (XmlNode node in nodes)
				FromNode(node);

			var list = _schemas.Values.ToList();
			_schemas.Clear();
			return list;
		}

		public override string ToString()
		{
			string s = Name;
			if (Attributes.Any())
				s += " [" + string.Join(", ", Attributes) + "]";
			if (Children.Any())
				s += " => " + string.Join(", ", Children.Keys);
			
			return s;
		}
	}
}
