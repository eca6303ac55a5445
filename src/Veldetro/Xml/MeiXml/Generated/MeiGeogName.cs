/*
 * Holds an analog attribute and the element's own text, both as nullable strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiGeogName : MeiXml
    {
        [MusicXmlAttribute("analog")]
        public string? AnalogAttr { get; set; }

        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }
    }
}
