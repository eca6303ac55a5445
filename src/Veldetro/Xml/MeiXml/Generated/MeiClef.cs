/*
 * Holds eight nullable string attributes for a clef, namely shape, line, sameas, type, color, dis,
 * dis.place and tstamp, and declares no child content.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiClef : MeiXml
    {
        [MusicXmlAttribute("shape")]
        public string? ShapeAttr { get; set; }

        [MusicXmlAttribute("line")]
        public string? LineAttr { get; set; }

        [MusicXmlAttribute("sameas")]
        public string? SameasAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("color")]
        public string? ColorAttr { get; set; }

        /// <summary>
        /// dis and dis.place are separate strings; setting one neither sets nor checks the other.
        /// </summary>
        [MusicXmlAttribute("dis")]
        public string? DisAttr { get; set; }

        [MusicXmlAttribute("dis.place")]
        public string? DisPlaceAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }
    }
}
