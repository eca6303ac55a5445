/*
 * Element class with four font attributes mapped by their hyphenated tag names. Each is a nullable
 * string, so a size given either as a CSS keyword or as a point number is kept as written. Unlike
 * Font, it derives straight from MXml and has no color property.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class WordFont: MXml

{
    /// <summary>
    /// font-family
    /// </summary>
    [ApiDocs(
    "A comma-separated list of font names."
    )]
    [MusicXmlAttribute("font-family")]
    public string? FontFamily { get; set; }
    /// <summary>
    /// font-size
    /// </summary>
    [ApiDocs(
    "One of the CSS sizes or a numeric point size."
    )]
    [MusicXmlAttribute("font-size")]
    public string? FontSize { get; set; }
    /// <summary>
    /// font-style
    /// </summary>
    [ApiDocs(
    "Normal or italic style."
    )]
    [MusicXmlAttribute("font-style")]
    public string? FontStyle { get; set; }
    /// <summary>
    /// font-weight
    /// </summary>
    [ApiDocs(
    "Normal or bold weight."
    )]
    [MusicXmlAttribute("font-weight")]
    public string? FontWeight { get; set; }
}
