/*
 * Models a chord with fifteen nullable string attributes, among them dur, dur.ges and dur.ppq,
 * dots and dots.ges, stem.dir and stem.pos, plus lists of note, artic and verse children. Every
 * attribute is kept as raw text, so numeric ones such as dur or dots are not parsed here, and each
 * list starts empty rather than null.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiChord : MeiXml
    {
        [MusicXmlAttribute("dur")]
        public string? DurAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        /// <summary>
        /// The tag keeps the dotted name "stem.dir", which a C# identifier cannot contain, so the
        /// property name drops the dot.
        /// </summary>
        [MusicXmlAttribute("stem.dir")]
        public string? StemDirAttr { get; set; }

        [MusicXmlAttribute("dots")]
        public string? DotsAttr { get; set; }

        [MusicXmlAttribute("stem.pos")]
        public string? StemPosAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("cue")]
        public string? CueAttr { get; set; }

        [MusicXmlAttribute("grace")]
        public string? GraceAttr { get; set; }

        [MusicXmlAttribute("dur.ges")]
        public string? DurGesAttr { get; set; }

        [MusicXmlAttribute("visible")]
        public string? VisibleAttr { get; set; }

        [MusicXmlAttribute("dots.ges")]
        public string? DotsGesAttr { get; set; }

        [MusicXmlAttribute("tie")]
        public string? TieAttr { get; set; }

        [MusicXmlAttribute("fermata")]
        public string? FermataAttr { get; set; }

        [MusicXmlAttribute("breaksec")]
        public string? BreaksecAttr { get; set; }

        /// <summary>
        /// Also a string, so a tick count such as 480 stays the text "480" until a caller converts
        /// it.
        /// </summary>
        [MusicXmlAttribute("dur.ppq")]
        public string? DurPpqAttr { get; set; }

        /// <summary>
        /// Notes sit in their own list, apart from artic and verse, so order between differing
        /// child kinds is not held here.
        /// </summary>
        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new List<MeiNote>();

        [MusicXmlContent("artic")]
        public List<MeiArtic> Artic { get; set; } = new List<MeiArtic>();

        [MusicXmlContent("verse")]
        public List<MeiVerse> Verse { get; set; } = new List<MeiVerse>();
    }
}
