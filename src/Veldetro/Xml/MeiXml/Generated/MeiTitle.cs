using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Maps a title element with its type and text content.
    /// </summary>
    public class MeiTitle : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
