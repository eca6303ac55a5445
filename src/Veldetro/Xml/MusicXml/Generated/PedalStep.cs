/*
 * Holds a pedal-step's text as an unchecked string.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PedalStep : MXml {
        [MusicXmlContent("#text")] public string Value { get; set; }
    }
}
