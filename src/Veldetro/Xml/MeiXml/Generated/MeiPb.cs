/*
 * Maps a pb element's n and type attributes as unparsed strings. No children are mapped.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiPb : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }
    }
}
