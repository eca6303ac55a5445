using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Holds a single work child, null when absent.
    /// </summary>
    public class MeiWorkList : MeiXml
    {
        [MusicXmlContent("work")]
        public MeiWork Work { get; set; }
    }
}
