using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Invisible filler with a written duration, kept as raw text.
    /// </summary>
    public class MeiSpace : MeiXml
    {
        [MusicXmlAttribute("dur")]
        public string DurAttr { get; set; }
    }
}
