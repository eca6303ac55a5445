using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Tempo mark; mm, mm.unit and midi.bpm stay raw strings, and the text may sit in rend children.
    /// </summary>
    public class MeiTempo : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("mm")]
        public string MmAttr { get; set; }

        [MusicXmlAttribute("mm.unit")]
        public string MmUnitAttr { get; set; }

        [MusicXmlAttribute("midi.bpm")]
        public string MidiBpmAttr { get; set; }

        [MusicXmlContent("rend")]
        public List<MeiRend> Rend { get; set; } = new List<MeiRend>();

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
