/*
 * Holds six nullable string attributes, the paired tstamp/startid and tstamp2/endid plus staff and
 * plist; none is parsed or checked in this class.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiBeamSpan : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string? StartidAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string? Tstamp2Attr { get; set; }

        [MusicXmlAttribute("endid")]
        public string? EndidAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("plist")]
        public string? PlistAttr { get; set; }
    }
}
