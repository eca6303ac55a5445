/*
 * Maps a rend element with its attributes kept as raw strings and mixed content spread over
 * several properties: text, nested rend elements, lb elements and comments.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiRend : MeiXml
    {
        [MusicXmlAttribute("halign")]
        public string HalignAttr { get; set; }

        [MusicXmlAttribute("valign")]
        public string ValignAttr { get; set; }

        [MusicXmlAttribute("fontsize")]
        public string FontsizeAttr { get; set; }

        [MusicXmlAttribute("color")]
        public string ColorAttr { get; set; }

        [MusicXmlAttribute("fontstyle")]
        public string FontstyleAttr { get; set; }

        [MusicXmlAttribute("fontweight")]
        public string FontweightAttr { get; set; }

        [MusicXmlAttribute("fontname")]
        public string FontnameAttr { get; set; }

        [MusicXmlAttribute("fontfam")]
        public string FontfamAttr { get; set; }

        /// <summary>
        /// The xml: prefix is the reserved XML namespace, so these two names are mapped with their
        /// prefix rather than as plain local names.
        /// </summary>
        [MusicXmlAttribute("xml:lang")]
        public string XmlLangAttr { get; set; }

        [MusicXmlAttribute("xml:space")]
        public string XmlSpaceAttr { get; set; }

        /// <summary>
        /// The name rend appears twice, here as an attribute and below as child elements.
        /// MusicXmlAttribute and MusicXmlContent keep the two apart.
        /// </summary>
        [MusicXmlAttribute("rend")]
        public string RendAttr { get; set; }

        /// <summary>
        /// Text and the rend, lb and comment children sit in separate properties, so these
        /// properties do not hold how the text interleaves with them.
        /// </summary>
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }

        /// <summary>
        /// This list refers back to MeiRend, so rend elements can nest to any depth. Each level
        /// starts with its own empty lists.
        /// </summary>
        [MusicXmlContent("rend")]
        public System.Collections.Generic.List<MeiRend> Rend { get; set; } = new System.Collections.Generic.List<MeiRend>();

        [MusicXmlContent("lb")]
        public System.Collections.Generic.List<MeiLb> Lb { get; set; } = new System.Collections.Generic.List<MeiLb>();

        [MusicXmlContent("#comment")]
        public System.Collections.Generic.List<MeiComment> Comment { get; set; } = new System.Collections.Generic.List<MeiComment>();
    }
}
