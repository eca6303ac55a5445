/*
 * Holds the numeral key's mode as unvalidated text. It is null when unset.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class NumeralMode : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
