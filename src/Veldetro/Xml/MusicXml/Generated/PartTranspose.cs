/*
 * Groups the four child elements of part-transpose as single optional properties. Each is null
 * when its element is absent, and at most one of each kind can be held.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PartTranspose : MXml {
        [MusicXmlContent("diatonic")] public Diatonic Diatonic { get; set; }
        [MusicXmlContent("chromatic")] public Chromatic Chromatic { get; set; }
        [MusicXmlContent("octave-change")] public OctaveChange OctaveChange { get; set; }
        [MusicXmlContent("double")] public Double Double { get; set; }
    }
}
