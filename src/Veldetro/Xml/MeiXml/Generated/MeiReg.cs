/*
 * Maps a reg element: a type attribute and at most one expansion child, which is null until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiReg : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }

        [MusicXmlContent("expansion")]
        public MeiExpansion Expansion { get; set; }
    }
}
