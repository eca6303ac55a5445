/*
 * Models a MusicXML fermata. The element's text body maps to Value through
 * MusicXmlContent("#text"), and each XML attribute maps to a property through MusicXmlAttribute.
 * No reading or writing logic lives here. String and decimal? members stay null when unset, so an
 * absent attribute is not confused with empty text or zero.
 */
#nullable disable

namespace Veldetro.Xml.MusicXml.Generated;

using IZ.Core.Data.Attributes;
using System;
using Veldetro.Xml.MusicXml.BaseClasses;

public class Fermata :MXml
{
/// <summary>
/// Holds the element's own text, marked #text, rather than an attribute; null until set.
/// </summary>
[MusicXmlContent( "#text" )]
public	string Value {get;set;}

[MusicXmlAttribute("color")]
[ApiDocs("Indicates the color of an element.")]
public	string Color {get;set;}

/// <summary>
/// Nullable so that an absent default-x differs from 0.
/// </summary>
[MusicXmlAttribute("default-x" )]
[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
public	decimal?DefaultX {get;set;}

/// <summary>
/// For example, DefaultY 20 places the fermata 20 units above the top staff line, while null leaves
/// the position to the program's own computation.
/// </summary>
[MusicXmlAttribute("default-y" )]
[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
public	decimal?DefaultY {get;set;}

[MusicXmlAttribute("font-family")]
[ApiDocs("A comma-separated list of font names.")]
public	string FontFamily {get;set;}

/// <summary>
/// A string because it may be a CSS size word or a point size.
/// </summary>
[MusicXmlAttribute("font-size")]
[ApiDocs("One of the CSS sizes or a numeric point size.")]
public	string FontSize {get;set;}

[MusicXmlAttribute("font-style")]
[ApiDocs("Normal or italic style.")]
public	string FontStyle {get;set;}

[MusicXmlAttribute("font-weight")]
[ApiDocs("Normal or bold weight.")]
public	string FontWeight {get;set;}

/// <summary>
/// This class does not check that the value is unique across the document.
/// </summary>
[MusicXmlAttribute("id")]
[ApiDocs("Specifies an ID that is unique to the entire document.")]
public	string Id {get;set;}

[MusicXmlAttribute("relative-x" )]
[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
public	decimal?RelativeX {get;set;}

[MusicXmlAttribute("relative-y" )]
[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
public	decimal?RelativeY {get;set;}

/// <summary>
/// Null here only means the attribute is absent; the class does not fill in the upright default
/// itself.
/// </summary>
[MusicXmlAttribute("type")]
[ApiDocs("The type describes whether a fermata is upright or inverted. It is upright if not specified.")]
public	string Type {get;set;}
}
