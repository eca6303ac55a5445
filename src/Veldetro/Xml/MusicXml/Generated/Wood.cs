/*
 * Binds an element's text content to Value and its smufl attribute to Smufl, both as nullable
 * strings.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class Wood: MXml

{
    [MusicXmlContent("#text")]
    public string? Value { get; set; }

    /// <summary>
    /// smufl
    /// </summary>
    [ApiDocs(
    "Distinguishes different SMuFL stylistic alternates."
    )]
    [MusicXmlAttribute("smufl")]
    public string? Smufl { get; set; }

}
