/*
 * Wraps element text as an int octave number; unset reads 0, not null.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
public class DisplayOctave : MXml {
    [MusicXmlContent(new string[]{@"#text"})]
    public int Value { get; set; }

}
}
