/*
 * Describes one member of a generated MusicXML class: the XML name it binds, its data type, how
 * often it may occur, whether it is an attribute or content, and optional doc text.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Utils;

namespace Veldetro.Xml.MusicXml.Generator
{
    public class MusicXmlProperty : IEquatable<MusicXmlProperty>
    {
        public MusicXmlProperty(string name, MusicXmlDataType dataType)
        {
            Name = name;
            DataType = dataType;
        }

        public string Name { get; set; }

        private string _prop;

        public string PropertyName
        {
            // Without an override, the name is made identifier-safe first, so "xml:lang" becomes
            // "xml_lang" before ToTitleCase runs.
            get => _prop ?? Name.Replace(":", "_").Replace("-", "_").ToTitleCase();
            set => _prop = value;
        }

        private List<string> _names;

        public List<string> Names
        {
            // Defaults lazily to a one-item list holding Name; MusicXmlSource replaces it for the
            // merged Children property.
            get => _names ??= new()
            {
                Name
            };
            set => _names = value;
        }

        public MusicXmlDataType DataType { get; set; }

        public MusicXmlRepetition Repetition { get; set; }

        public MusicXmlPurpose Purpose { get; set; }

        public string Comment { get; set; }

        public bool Equals(MusicXmlProperty other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // DataType is compared by reference, which works because MusicXmlDataType.GetType
            // hands out one shared instance per name. Names, Repetition, PropertyName and Comment
            // are ignored, so Distinct keeps only the first of properties that differ only in
            // those.
            return Name == other.Name &&
                ReferenceEquals(DataType, other.DataType) &&
                Purpose == other.Purpose;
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

            return Equals((MusicXmlProperty)obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Name, (int)Purpose, DataType.GetHashCode());
        }
    }
}
