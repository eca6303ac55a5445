/*
 * Holds a pedal-alter value as a decimal, so fractional values keep exact digits. Because it is
 * not nullable, it reads 0 until set.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PedalAlter : MXml {
        [MusicXmlContent("#text")] public decimal Value { get; set; }
    }
}
