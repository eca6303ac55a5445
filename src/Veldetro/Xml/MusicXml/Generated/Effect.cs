/*
 * Holds an element's text content together with a smufl attribute that selects a stylistic
 * alternate; both are plain strings with no validation.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Effect : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        [MusicXmlAttribute("smufl")]
        [ApiDocs("Distinguishes different SMuFL stylistic alternates.")]
        public string Smufl { get; set; }
    }
}
