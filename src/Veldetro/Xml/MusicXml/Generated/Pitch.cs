/*
 * Holds a pitch as three optional children, step, alter and octave, each null when its element is
 * absent.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Pitch : MXml {
        [MusicXmlContent("step")] public Step Step { get; set; }
        [MusicXmlContent("alter")] public Alter Alter { get; set; }
        [MusicXmlContent("octave")] public Octave Octave { get; set; }
    }
}
