/*
 * Holds analog and cert attributes plus the element text, tagged "#text" rather than an element
 * name, all as nullable strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiComposer : MeiXml
    {
        [MusicXmlAttribute("analog")]
        public string? AnalogAttr { get; set; }

        [MusicXmlAttribute("cert")]
        public string? CertAttr { get; set; }

        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }
    }
}
