/*
 * Models one layer: the n attribute, five content kinds held one at a time and thirteen kinds held
 * as lists, from notes and rests to tremolos and repeats. Each list is created empty with the
 * instance, so callers can add or loop without null checks unless a list is replaced with null.
 * Because every kind has its own list, these properties keep order only within a kind; how notes
 * and rests were interleaved is not recorded here.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiLayer : MeiXml
    {

        /// <summary>
        /// Kept as a string, so an n of "1" is not turned into a number and any text is accepted.
        /// </summary>
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }


        /// <summary>
        /// Each of these five kinds has one nullable slot, so a layer holds at most one of each in
        /// these properties.
        /// </summary>
        [MusicXmlContent("multiRest")]
        public MeiMultiRest MultiRest { get; set; }


        [MusicXmlContent("mRpt")]
        public MeiMRpt MRpt { get; set; }


        [MusicXmlContent("supplied")]
        public MeiSupplied Supplied { get; set; }


        [MusicXmlContent("mSpace")]
        public MeiMSpace MSpace { get; set; }


        [MusicXmlContent("annot")]
        public MeiAnnot Annot { get; set; }

        /// <summary>
        /// A layer may hold any number of notes, including none; list order is the only order kept
        /// among them.
        /// </summary>
        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new List<MeiNote>();

        [MusicXmlContent("rest")]
        public List<MeiRest> Rest { get; set; } = new List<MeiRest>();

        [MusicXmlContent("beam")]
        public List<MeiBeam> Beam { get; set; } = new List<MeiBeam>();

        [MusicXmlContent("space")]
        public List<MeiSpace> Space { get; set; } = new List<MeiSpace>();

        [MusicXmlContent("mRest")]
        public List<MeiMRest> MRest { get; set; } = new List<MeiMRest>();

        [MusicXmlContent("tuplet")]
        public List<MeiTuplet> Tuplet { get; set; } = new List<MeiTuplet>();

        [MusicXmlContent("chord")]
        public List<MeiChord> Chord { get; set; } = new List<MeiChord>();

        [MusicXmlContent("beatRpt")]
        public List<MeiBeatRpt> BeatRpt { get; set; } = new List<MeiBeatRpt>();

        [MusicXmlContent("clef")]
        public List<MeiClef> Clef { get; set; } = new List<MeiClef>();

        [MusicXmlContent("fTrem")]
        public List<MeiFTrem> FTrem { get; set; } = new List<MeiFTrem>();

        [MusicXmlContent("barLine")]
        public List<MeiBarLine> BarLine { get; set; } = new List<MeiBarLine>();

        [MusicXmlContent("bTrem")]
        public List<MeiBTrem> BTrem { get; set; } = new List<MeiBTrem>();

        [MusicXmlContent("halfmRpt")]
        public List<MeiHalfmRpt> HalfmRpt { get; set; } = new List<MeiHalfmRpt>();
    }
}
