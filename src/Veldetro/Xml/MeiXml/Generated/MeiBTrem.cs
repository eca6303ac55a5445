/*
 * Carries a unitdur string attribute plus single note and chord children; both child properties
 * start null, and nothing here links or limits the two.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiBTrem : MeiXml
    {
        [MusicXmlAttribute("unitdur")]
        public string? UnitdurAttr { get; set; }

        [MusicXmlContent("note")]
        public MeiNote Note { get; set; }

        [MusicXmlContent("chord")]
        public MeiChord Chord { get; set; }
    }
}
