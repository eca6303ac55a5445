/*
 * Models a note element from the MEI namespace as a bag of plain properties. Each string property
 * carries the raw text of the XML attribute named in its MusicXmlAttribute tag, and each
 * MusicXmlContent property holds child elements of the named kind. No property parses or checks
 * its value, so numbers such as octave or dot count stay strings and callers must convert them.
 * Every string property starts as null.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiNote : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }

        /// <summary>
        /// Written duration. The gestural duration is kept separately in DurGesAttr, and nothing in
        /// this class keeps the two consistent.
        /// </summary>
        [MusicXmlAttribute("dur")]
        public string DurAttr { get; set; }

        [MusicXmlAttribute("oct")]
        public string OctAttr { get; set; }

        [MusicXmlAttribute("pname")]
        public string PnameAttr { get; set; }

        [MusicXmlAttribute("accid.ges")]
        public string AccidGesAttr { get; set; }

        [MusicXmlAttribute("dots")]
        public string DotsAttr { get; set; }

        [MusicXmlAttribute("stem.dir")]
        public string StemDirAttr { get; set; }

        /// <summary>
        /// This is the attribute form of accid. The same name is also mapped as a child element
        /// through the Accid property, and MusicXmlAttribute versus MusicXmlContent is what tells
        /// the two apart.
        /// </summary>
        [MusicXmlAttribute("accid")]
        public string AccidAttr { get; set; }

        [MusicXmlAttribute("dur.ges")]
        public string DurGesAttr { get; set; }

        [MusicXmlAttribute("dots.ges")]
        public string DotsGesAttr { get; set; }

        [MusicXmlAttribute("stem.pos")]
        public string StemPosAttr { get; set; }

        [MusicXmlAttribute("cue")]
        public string CueAttr { get; set; }

        [MusicXmlAttribute("stem.visible")]
        public string StemVisibleAttr { get; set; }

        [MusicXmlAttribute("oct.ges")]
        public string OctGesAttr { get; set; }

        /// <summary>
        /// Held as text like every other attribute, so a value such as 480 is the string "480" and
        /// must be parsed before any arithmetic.
        /// </summary>
        [MusicXmlAttribute("dur.ppq")]
        public string DurPpqAttr { get; set; }

        [MusicXmlAttribute("grace")]
        public string GraceAttr { get; set; }

        [MusicXmlAttribute("visible")]
        public string VisibleAttr { get; set; }

        [MusicXmlAttribute("fermata")]
        public string FermataAttr { get; set; }

        [MusicXmlAttribute("tie")]
        public string TieAttr { get; set; }

        [MusicXmlAttribute("stem.mod")]
        public string StemModAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("size")]
        public string SizeAttr { get; set; }

        [MusicXmlAttribute("breaksec")]
        public string BreaksecAttr { get; set; }

        [MusicXmlAttribute("color")]
        public string ColorAttr { get; set; }

        [MusicXmlAttribute("beam")]
        public string BeamAttr { get; set; }

        [MusicXmlAttribute("tuplet")]
        public string TupletAttr { get; set; }

        [MusicXmlAttribute("loc")]
        public string LocAttr { get; set; }

        [MusicXmlAttribute("instr")]
        public string InstrAttr { get; set; }

        [MusicXmlAttribute("pnum")]
        public string PnumAttr { get; set; }

        [MusicXmlAttribute("headshape")]
        public string HeadshapeAttr { get; set; }

        [MusicXmlAttribute("grace.time")]
        public string GraceTimeAttr { get; set; }

        /// <summary>
        /// Only one accid child fits here, unlike Verse and Artic, which take any number. It stays
        /// null until set.
        /// </summary>
        [MusicXmlContent("accid")]
        public MeiAccid Accid { get; set; }

        [MusicXmlContent("supplied")]
        public MeiSupplied Supplied { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add to it or loop over it
        /// without a null check, unless a setter assigns null.
        /// </summary>
        [MusicXmlContent("verse")]
        public System.Collections.Generic.List<MeiVerse> Verse { get; set; } = new System.Collections.Generic.List<MeiVerse>();

        [MusicXmlContent("artic")]
        public System.Collections.Generic.List<MeiArtic> Artic { get; set; } = new System.Collections.Generic.List<MeiArtic>();
    }
}
