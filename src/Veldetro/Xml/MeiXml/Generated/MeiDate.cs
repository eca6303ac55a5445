/*
 * Holds isodate, type and analog attributes and the element's own text as nullable strings;
 * isodate is not parsed into a date type here, so no format is enforced.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiDate : MeiXml
    {
        [MusicXmlAttribute("isodate")]
        public string? IsodateAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("analog")]
        public string? AnalogAttr { get; set; }

        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }
    }
}
