using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Maps a useRestrict element with its text content.
    /// </summary>
    public class MeiUseRestrict : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
