/*
 * Holds three optional string attributes tagged plist, tstamp and staff, each null until set, and
 * declares no child content.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiArpeg : MeiXml
    {
        [MusicXmlAttribute("plist")]
        public string? PlistAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }
    }
}
