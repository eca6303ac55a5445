/*
 * Pairs a decimal taken from element text with a string type attribute; Value is non-nullable, so
 * unset reads 0.
 */
using System;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
public class Distance : MXml {
    [MusicXmlContent(new string[]{@"#text"})]
    public decimal Value { get; set; }

    [MusicXmlAttribute(new string[] {"type"})]
    [ApiDocs(@"The type of distance being defined.")]
    public string Type { get; set; }

}
}
