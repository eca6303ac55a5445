/*
 * Models a direction with eight nullable string attributes, a "#comment" child, its own text, and
 * lists of rend and lb children. Text, rend and lb live in separate properties, so their
 * interleaving, such as text, a line break, then more text, is not held by these properties.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiDir : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string? PlaceAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("label")]
        public string? LabelAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string? StartidAttr { get; set; }

        [MusicXmlAttribute("vgrp")]
        public string? VgrpAttr { get; set; }

        /// <summary>
        /// The tag keeps the colon-prefixed name xml:lang as written.
        /// </summary>
        [MusicXmlAttribute("xml:lang")]
        public string? XmlLangAttr { get; set; }

        [MusicXmlContent("#comment")]
        public MeiComment Comment { get; set; }

        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }

        [MusicXmlContent("rend")]
        public List<MeiRend> Rend { get; set; } = new List<MeiRend>();

        [MusicXmlContent("lb")]
        public List<MeiLb> Lb { get; set; } = new List<MeiLb>();
    }
}
