/*
 * Wraps a decimal from element text; unset reads 0, not null.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
public class Divisions : MXml {
    [MusicXmlContent(new string[]{@"#text"})]
    public decimal Value { get; set; }

}
}
