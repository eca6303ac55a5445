/*
 * Holds five nullable string attributes, staff, startid, place, tstamp and form, with no child
 * content; startid and tstamp are separate fields and neither is required here.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiFermata : MeiXml
    {
        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string? StartidAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string? PlaceAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        [MusicXmlAttribute("form")]
        public string? FormAttr { get; set; }
    }
}
