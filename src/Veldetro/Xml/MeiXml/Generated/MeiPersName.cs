/*
 * Maps a persName element: its analog and role attributes plus its character data under the #text
 * node name, all as strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiPersName : MeiXml
    {
        [MusicXmlAttribute("analog")]
        public string AnalogAttr { get; set; }

        [MusicXmlAttribute("role")]
        public string RoleAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
