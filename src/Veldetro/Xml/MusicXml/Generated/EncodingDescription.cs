/*
 * Wraps one free-text string value, which stays null until set, with no attributes.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class EncodingDescription : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
