/*
 * Maps a p element with a label attribute, one list child, and its character data under the #text
 * node name.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiP : MeiXml
    {
        [MusicXmlAttribute("label")]
        public string LabelAttr { get; set; }

        [MusicXmlContent("list")]
        public MeiList List { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
