/*
 * Maps a publisher element: its analog attribute and its #text content, both as unparsed strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiPublisher : MeiXml
    {
        [MusicXmlAttribute("analog")]
        public string AnalogAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
