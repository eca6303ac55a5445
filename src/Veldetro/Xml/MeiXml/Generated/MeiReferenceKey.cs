/*
 * Maps a reference key's language and primary attributes and its text. Primary stays a string and
 * is not turned into a bool here.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiReferenceKey : MeiXml
    {
        [MusicXmlAttribute("language")]
        public string LanguageAttr { get; set; }

        [MusicXmlAttribute("primary")]
        public string PrimaryAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
