/*
 * Holds nine nullable string attributes for a dynamic, including val, label and enclose, plus a
 * single rend, a single lb and the element's text. Unlike MeiDir, rend and lb here are single
 * properties rather than lists, so they start null and hold at most one child each.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiDynam : MeiXml
    {
        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        [MusicXmlAttribute("vgrp")]
        public string? VgrpAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string? PlaceAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string? StartidAttr { get; set; }

        [MusicXmlAttribute("label")]
        public string? LabelAttr { get; set; }

        /// <summary>
        /// Stays raw text; no numeric conversion happens here.
        /// </summary>
        [MusicXmlAttribute("val")]
        public string? ValAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("enclose")]
        public string? EncloseAttr { get; set; }

        [MusicXmlContent("rend")]
        public MeiRend Rend { get; set; }

        [MusicXmlContent("lb")]
        public MeiLb Lb { get; set; }

        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }
    }
}
