/*
 * Binds an MEI tuplet element: the num and numbase ratio attributes as strings, and its note,
 * chord, rest and beam children in one list per element name, each list created empty with the
 * object.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    /// <summary>
    /// Tuplet grouping notes, chords, rests and beams; num and numbase stay raw strings.
    /// </summary>
    public class MeiTuplet : MeiXml
    {
        /// <summary>
        /// Kept as text, so any arithmetic on the ratio must parse it first.
        /// </summary>
        [MusicXmlAttribute("num")]
        public string NumAttr { get; set; }

        [MusicXmlAttribute("numbase")]
        public string NumbaseAttr { get; set; }

        /// <summary>
        /// Each child kind has its own list, so these properties do not record how notes, chords,
        /// rests and beams were interleaved inside the tuplet.
        /// </summary>
        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new List<MeiNote>();

        [MusicXmlContent("chord")]
        public List<MeiChord> Chord { get; set; } = new List<MeiChord>();

        [MusicXmlContent("rest")]
        public List<MeiRest> Rest { get; set; } = new List<MeiRest>();

        [MusicXmlContent("beam")]
        public List<MeiBeam> Beam { get; set; } = new List<MeiBeam>();
    }
}
