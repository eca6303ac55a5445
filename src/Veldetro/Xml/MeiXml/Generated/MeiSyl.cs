using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// One lyric syllable; wordpos and con tell how it joins the next.
    /// </summary>
    public class MeiSyl : MeiXml
    {
        [MusicXmlAttribute("wordpos")]
        public string WordposAttr { get; set; }

        [MusicXmlAttribute("con")]
        public string ConAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
