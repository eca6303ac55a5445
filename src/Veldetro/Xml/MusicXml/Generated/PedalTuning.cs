/*
 * Pairs a pedal step with its alteration as two optional children, each null when its element is
 * absent.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PedalTuning : MXml {
        [MusicXmlContent("pedal-step")] public PedalStep PedalStep { get; set; }
        [MusicXmlContent("pedal-alter")] public PedalAlter PedalAlter { get; set; }
    }
}
