/*
 * Models one measure: five string attributes, three content kinds held singly and twenty kinds
 * held as lists, from staff children to tie, slur, dynam and hairpin entries. Each list is created
 * empty with the instance, so callers can add children or loop over them without null checks
 * unless a list is replaced with null. Separate lists keep order only within a kind, not across
 * kinds.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using System.Xml.Serialization;
namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiMeasure : MeiXml
    {

        /// <summary>
        /// n, left, right, metcon and label are raw strings; a measure number such as "12" is not
        /// parsed, so "12a" is accepted just the same.
        /// </summary>
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }


        [MusicXmlAttribute("right")]
        public string RightAttr { get; set; }


        [MusicXmlAttribute("metcon")]
        public string MetconAttr { get; set; }


        [MusicXmlAttribute("left")]
        public string LeftAttr { get; set; }


        [MusicXmlAttribute("label")]
        public string LabelAttr { get; set; }


        /// <summary>
        /// mNum, reh and supplied each get one nullable slot, so a measure holds at most one of
        /// each here.
        /// </summary>
        [MusicXmlContent("mNum")]
        public MeiMNum MNum { get; set; }


        [MusicXmlContent("reh")]
        public MeiReh Reh { get; set; }


        [MusicXmlContent("supplied")]
        public MeiSupplied Supplied { get; set; }

        /// <summary>
        /// Holds the measure's staff children in list order; a measure may carry any number of
        /// them, including none.
        /// </summary>
        [MusicXmlContent("staff")]
        public List<MeiStaff> Staff { get; set; } = new List<MeiStaff>();

        [MusicXmlContent("bracketSpan")]
        public List<MeiBracketSpan> BracketSpan { get; set; } = new List<MeiBracketSpan>();

        [MusicXmlContent("dir")]
        public List<MeiDir> Dir { get; set; } = new List<MeiDir>();

        [MusicXmlContent("tempo")]
        public List<MeiTempo> Tempo { get; set; } = new List<MeiTempo>();

        [MusicXmlContent("tie")]
        public List<MeiTie> Tie { get; set; } = new List<MeiTie>();

        [MusicXmlContent("breath")]
        public List<MeiBreath> Breath { get; set; } = new List<MeiBreath>();

        [MusicXmlContent("fermata")]
        public List<MeiFermata> Fermata { get; set; } = new List<MeiFermata>();

        [MusicXmlContent("slur")]
        public List<MeiSlur> Slur { get; set; } = new List<MeiSlur>();

        [MusicXmlContent("dynam")]
        public List<MeiDynam> Dynam { get; set; } = new List<MeiDynam>();

        [MusicXmlContent("pedal")]
        public List<MeiPedal> Pedal { get; set; } = new List<MeiPedal>();

        /// <summary>
        /// Each MeiHairpin locates itself only through its own tstamp, staff and id strings;
        /// nothing here links it to the notes it spans.
        /// </summary>
        [MusicXmlContent("hairpin")]
        public List<MeiHairpin> Hairpin { get; set; } = new List<MeiHairpin>();

        [MusicXmlContent("trill")]
        public List<MeiTrill> Trill { get; set; } = new List<MeiTrill>();

        [MusicXmlContent("octave")]
        public List<MeiOctave> Octave { get; set; } = new List<MeiOctave>();

        [MusicXmlContent("harm")]
        public List<MeiHarm> Harm { get; set; } = new List<MeiHarm>();

        [MusicXmlContent("tupletSpan")]
        public List<MeiTupletSpan> TupletSpan { get; set; } = new List<MeiTupletSpan>();

        [MusicXmlContent("turn")]
        public List<MeiTurn> Turn { get; set; } = new List<MeiTurn>();

        /// <summary>
        /// Tagged "#comment" rather than an element name, the same way TextValue properties
        /// elsewhere use "#text".
        /// </summary>
        [MusicXmlContent("#comment")]
        public List<MeiComment> Comment { get; set; } = new List<MeiComment>();

        [MusicXmlContent("mordent")]
        public List<MeiMordent> Mordent { get; set; } = new List<MeiMordent>();

        [MusicXmlContent("arpeg")]
        public List<MeiArpeg> Arpeg { get; set; } = new List<MeiArpeg>();

        [MusicXmlContent("beamSpan")]
        public List<MeiBeamSpan> BeamSpan { get; set; } = new List<MeiBeamSpan>();


    }
}
