using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// The Glyph MusicXML element represents an SMuFL glyph representing a semantic musical symbol like a note-head or articulation. It is used to provide a specific glyph choice for an element whose glyph is not determined by other semantics.
    /// </summary>
    public class Glyph : MXml
    {
        /// <summary>
        /// Value holds the element's text content and Type its type attribute. Neither is checked
        /// against glyph names in this class.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        /// <summary>
        /// The type of glyph that is being defined.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("The type of glyph that is being defined.")]
        public string Type { get; set; }

    }
}
