/*
 * Wraps element text as an unchecked step string; null when unset.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
public class DisplayStep : MXml {
    [MusicXmlContent(new string[]{@"#text"})]
    public string Value { get; set; }

}
}
