/*
 * Maps a pedal element's attributes to unparsed strings and maps no child content.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiPedal : MeiXml
    {
        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        /// <summary>
        /// Placement can come from tstamp, from startid, or from both. This class holds each as
        /// given and does not resolve either.
        /// </summary>
        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("dir")]
        public string DirAttr { get; set; }

        [MusicXmlAttribute("vgrp")]
        public string VgrpAttr { get; set; }

        [MusicXmlAttribute("form")]
        public string FormAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }
    }
}
