/*
 * Maps a pubPlace element: its analog attribute and its #text content, both as plain unparsed
 * strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiPubPlace : MeiXml
    {
        [MusicXmlAttribute("analog")]
        public string AnalogAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
