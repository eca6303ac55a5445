using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Maps a startTime element with its text content.
    /// </summary>
    public class MeiStartTime : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
