using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Work description (MEI 3 form of workList) holding a single work.
    /// </summary>
    public class MeiWorkDesc : MeiXml
    {
        [MusicXmlContent("work")]
        public MeiWork Work { get; set; }
    }
}
