/*
 * Resolves MusicXML data type names to the C# type names written into generated classes. GetType
 * interns one instance per name and element flag in a static list, so every caller shares the same
 * object and its cached result. GetDataTypeString turns element types into class names. For simple
 * types it reads a reference page from a local cache, downloading the page first if it is missing.
 * It then follows any base-type link recursively, and otherwise maps known XSD and MusicXML names
 * to decimal, int, uint, DateTime or string, falling back to string with a warning.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Exceptions;

namespace Veldetro.Xml.MusicXml.Generator
{
    public class MusicXmlDataType : IEquatable<MusicXmlDataType>
    {
        /// <summary>
        /// Memo of the resolved C# type for non-element types; once set, later calls return it
        /// without touching the cache files or the network.
        /// </summary>
        private string _primitiveType;
        /// <summary>
        /// Registry behind GetType; entries are never removed, so every interned instance lives for
        /// the whole process.
        /// </summary>
        private static readonly List<MusicXmlDataType> _types = new();
        public string Name { get; private set; }
        public bool IsElement { get; private set; }

        public bool Equals(MusicXmlDataType other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Identity is name plus element flag only; the cached primitive type plays no part in
            // equality or hashing.
            return Name == other.Name && IsElement == other.IsElement;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((MusicXmlDataType)obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Name, IsElement);
        }

        public async Task<string> GetDataTypeString()
        {
            if (IsElement)
            {
                return Name.Replace("-", "_").ToTitleCase();
            }

            if (_primitiveType is not null)
            {
                return _primitiveType;
            }

            // Handled before any file lookup, so no page is read or fetched for yes-no.
            if (Name == "yes-no")
            {
                return (_primitiveType = "bool");
            }

            var cacheFn = Path.Combine(MusicXmlSource.OutDir, "Src", "data-types", $"{Name}.html");

            if (!File.Exists(cacheFn))
            {
                using var client = new HttpClient();
                try
                {
                    var str = await client.GetStringAsync(
                        $"https://www.w3.org/2021/06/musicxml40/musicxml-reference/data-types/{Name}/");
                    await File.WriteAllTextAsync(cacheFn, str);
                }
                catch (Exception ex)
                {
                    ZContexts.Error(ZEnv.Log, ex, "Element {name}", Name);
                }
            }

            var content = await File.ReadAllTextAsync(cacheFn);

            // Derived types delegate to their base type. For a page containing "Base type:"
            // followed by a link href="../xsd-decimal/", the name extracted is xsd-decimal, which
            // the switch below maps to decimal, and that result is cached on this instance as
            // well.
            if (content.Contains("Base type:"))
            {
                return (_primitiveType = await MusicXmlDataType
                    .GetType(content.Split("Base type:", StringSplitOptions.None)[1]
                        .Split("href=\"../", StringSplitOptions.None)[1]
                        .Split("/", StringSplitOptions.None)[0]).GetDataTypeString());
            }

            var primitiveType = Name switch
            {
                "tenths" or "xsd-decimal" => "decimal",
                "xsd-integer" => "int",
                "xsd-positiveInteger" or "xsd-nonNegativeInteger" => "uint",
                "xsd-date" => "DateTime",
                "font-size" or "number-or-normal" or "positive-integer-or-empty" or "yes-no-number"
                    or "xml-lang" or "xml-space" or "xsd-token" or "xsd-ID" or "xsd-IDREF" or "xsd-NMTOKEN"
                    or "xsd-anyURI" or "xsd-string" => "string",
                _ => null,
            };

            if (primitiveType is not null)
            {
                return (_primitiveType = primitiveType);
            }

            // Unknown names still yield a usable type; the warning logs the name that fell through
            // the switch.
            _primitiveType = "string";
            ZContexts.Warning(ZEnv.Log, "{name}", Name);
            return _primitiveType;
        }

        public static MusicXmlDataType GetType(string name, bool isElement = false)
        {
            var type = _types.FirstOrDefault(t => t.Name.Equals(name) && t.IsElement == isElement);

            if (type is not null)
            {
                return type;
            }

            type = new MusicXmlDataType
            {
                Name = name,
                IsElement = isElement
            };
            _types.Add(type);
            return type;
        }
    }
}
