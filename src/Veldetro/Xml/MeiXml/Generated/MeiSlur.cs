/*
 * Maps a slur element's attributes to raw strings, with no child content. Its ends can be named by
 * startid and endid, by tstamp and tstamp2, or by both, and this class resolves none of them.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiSlur : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("curvedir")]
        public string CurvedirAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string Tstamp2Attr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }

        /// <summary>
        /// This is a rend attribute holding a string, not the rend child elements that MeiRend
        /// maps.
        /// </summary>
        [MusicXmlAttribute("rend")]
        public string RendAttr { get; set; }

        [MusicXmlAttribute("color")]
        public string ColorAttr { get; set; }
    }
}
