using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Tie located by startid and endid or by tstamp and tstamp2, all kept as raw strings.
    /// </summary>
    public class MeiTie : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string Tstamp2Attr { get; set; }

        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }
    }
}
