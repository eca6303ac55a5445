using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// The &lt;group-barline&gt; element specifies whether the group should have common barlines.
    /// </summary>
    public class GroupBarline : MXml
    {
        /// <summary>
        /// Value holds the text content as an unchecked string. Color is the only attribute mapped.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        /// <summary>
        /// Indicates the color of an element.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

    }
}
