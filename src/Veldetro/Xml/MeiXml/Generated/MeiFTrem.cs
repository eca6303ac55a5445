/*
 * Holds beams and unitdur as raw strings plus lists of note and chord children; both lists start
 * empty, and nothing here checks how many each holds.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiFTrem : MeiXml
    {
        [MusicXmlAttribute("beams")]
        public string? BeamsAttr { get; set; }

        [MusicXmlAttribute("unitdur")]
        public string? UnitdurAttr { get; set; }

        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new List<MeiNote>();

        [MusicXmlContent("chord")]
        public List<MeiChord> Chord { get; set; } = new List<MeiChord>();
    }
}
