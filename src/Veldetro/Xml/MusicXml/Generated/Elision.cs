/*
 * Holds an elision's text plus colour and font attributes, all as unvalidated strings that read
 * null when absent.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Elision : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }
        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }
        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }
        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }
        /// <summary>
        /// Only meaningful when Value is empty, per its description; this class does not choose
        /// between Value and Smufl, which is left to whatever renders the object.
        /// </summary>
        [MusicXmlAttribute("smufl")]
        [ApiDocs("Used to specify the elision symbol to use if the element text content is empty. It is ignored otherwise.")]
        public string Smufl { get; set; }
    }
}
