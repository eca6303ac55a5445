using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    // The attributes element contains musical information that typically
    // changes on measure boundaries. This includes key and time signatures,
    // clefs, transpositions, and staving. When attributes are changed
    // mid-measure, it affects the music in score order, not in MusicXML
    // document order.
    // The &lt;divisions&gt; element indicates how many divisions per
    // quarter note are used to indicate a note's duration. For example, 
    // if duration = 1 and divisions = 2, this is an eighth note 
    // duration.
    public class Attributes : MXml
    {
        /// <summary>
        /// Single-valued children stay null when unset. Only the repeatable children below are
        /// lists, and each list starts empty.
        /// </summary>
        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }
        [MusicXmlContent("level")]
        public Level Level { get; set; }
        /// <summary>
        /// Every duration in the part counts in this unit. With divisions 4, a quarter note has
        /// duration 4 and a half note 8.
        /// </summary>
        [MusicXmlContent("divisions")]
        public Divisions Divisions { get; set; }
        [MusicXmlContent("key")]
        public List<Key> Key { get; set; } = new();
        [MusicXmlContent("time")]
        public List<Time> Time { get; set; } = new();
        [MusicXmlContent("staves")]
        public Staves Staves { get; set; }
        [MusicXmlContent("part-symbol")]
        public PartSymbol PartSymbol { get; set; }
        [MusicXmlContent("instruments")]
        public Instruments Instruments { get; set; }
        /// <summary>
        /// One attributes block can hold several clefs, for example one for each staff of a piano
        /// part.
        /// </summary>
        [MusicXmlContent("clef")]
        public List<Clef> Clef { get; set; } = new();
        [MusicXmlContent("staff-details")]
        public List<StaffDetails> StaffDetails { get; set; } = new();
        [MusicXmlContent("transpose")]
        public List<Transpose> Transpose { get; set; } = new();
        [MusicXmlContent("for-part")]
        public List<ForPart> ForPart { get; set; } = new();
        [MusicXmlContent("directive")]
        public List<Directive> Directive { get; set; } = new();
        [MusicXmlContent("measure-style")]
        public List<MeasureStyle> MeasureStyle { get; set; } = new();
    }
}
