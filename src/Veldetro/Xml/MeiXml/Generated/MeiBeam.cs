/*
 * Models a beam group with two string attributes, one supplied child, and eight repeatable child
 * kinds, each kept in its own list that starts empty. Because each kind has its own list, the
 * relative order of mixed children, such as a rest between two notes, is not held by these
 * properties.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated
{
    public class MeiBeam : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("beam.with")]
        public string? BeamWithAttr { get; set; }

        [MusicXmlContent("supplied")]
        public MeiSupplied Supplied { get; set; }

        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new List<MeiNote>();

        [MusicXmlContent("chord")]
        public List<MeiChord> Chord { get; set; } = new List<MeiChord>();

        [MusicXmlContent("clef")]
        public List<MeiClef> Clef { get; set; } = new List<MeiClef>();

        /// <summary>
        /// Self-typed list, so a beam can contain beams to any depth.
        /// </summary>
        [MusicXmlContent("beam")]
        public List<MeiBeam> Beam { get; set; } = new List<MeiBeam>();

        [MusicXmlContent("rest")]
        public List<MeiRest> Rest { get; set; } = new List<MeiRest>();

        [MusicXmlContent("tuplet")]
        public List<MeiTuplet> Tuplet { get; set; } = new List<MeiTuplet>();

        [MusicXmlContent("space")]
        public List<MeiSpace> Space { get; set; } = new List<MeiSpace>();

        [MusicXmlContent("bTrem")]
        public List<MeiBTrem> BTrem { get; set; } = new List<MeiBTrem>();
    }
}
