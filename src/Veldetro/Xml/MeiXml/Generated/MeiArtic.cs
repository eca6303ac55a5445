/*
 * Holds three optional string attributes tagged artic, place and type; each stays null until
 * assigned, and no child content is declared.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiArtic : MeiXml
    {
        [MusicXmlAttribute("artic")]
        public string? ArticAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string? PlaceAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }
    }
}
