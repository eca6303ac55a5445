using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// One staff of a measure; its layers are listed in document order.
    /// </summary>
    public class MeiStaff : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }

        [MusicXmlContent("layer")]
        public List<MeiLayer> Layer { get; set; } = new List<MeiLayer>();
    }
}
