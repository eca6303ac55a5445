/*
 * Holds staff, tstamp and place as nullable strings; there is no child content, and no value is
 * parsed or range-checked here.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiBreath : MeiXml
    {
        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string? PlaceAttr { get; set; }
    }
}
