/*
 * Models a MusicXML falloff mark as a bag of settable properties with no logic of its own. Each
 * property carries a MusicXmlAttribute naming the XML attribute it maps to, plus ApiDocs text, and
 * the class derives from MXml. It declares no text-content property, so it carries only
 * attributes. Positions use decimal? and the other values use string, so an unset attribute stays
 * null instead of taking a default.
 */
#nullable disable

namespace Veldetro.Xml.MusicXml.Generated;

using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

public class Falloff :MXml
{
/// <summary>
/// Kept as the raw attribute string; this class does not check the color format.
/// </summary>
[MusicXmlAttribute("color")]
[ApiDocs("Indicates the color of an element.")]
public	string Color {get;set;}

/// <summary>
/// Null when absent, which is distinct from 0. Like SpaceLength, it only matters when LineType
/// holds the dashed value.
/// </summary>
[MusicXmlAttribute("dash-length")]
[ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
public	decimal?DashLength {get;set;}

/// <summary>
/// Nullable so that a missing default-x differs from an explicit 0, which would pin the mark to the
/// origin.
/// </summary>
[MusicXmlAttribute("default-x" )]
[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
public	decimal?DefaultX {get;set;}

[MusicXmlAttribute("default-y" )]
[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
public	decimal?DefaultY {get;set;}

[MusicXmlAttribute("font-family")]
[ApiDocs("A comma-separated list of font names.")]
public	string FontFamily {get;set;}

/// <summary>
/// A string rather than a number because it may hold a CSS size word as well as a point size.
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
/// Stored as free text; this class does not enforce the allowed length names.
/// </summary>
[MusicXmlAttribute("line-length")]
[ApiDocs("Distinguishes between different line lengths for doit, falloff, plop, and scoop articulations.")]
public	string LineLength {get;set;}

/// <summary>
/// A string, so values other than straight or curved are not rejected here.
/// </summary>
[MusicXmlAttribute("line-shape")]
[ApiDocs("Is the line straight or curved?")]
public	string LineShape {get;set;}

/// <summary>
/// Decides whether DashLength and SpaceLength apply. Setting it to another value does not clear
/// those two properties.
/// </summary>
[MusicXmlAttribute("line-type")]
[ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
public	string LineType {get;set;}

/// <summary>
/// Free text; above and below are not enforced.
/// </summary>
[MusicXmlAttribute("placement")]
[ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
public	string Placement {get;set;}

/// <summary>
/// Holds only a shift, not a position. For example, DefaultX 10 with RelativeX -2 asks for a spot 2
/// units left of where DefaultX alone would put the mark.
/// </summary>
[MusicXmlAttribute("relative-x" )]
[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
public	decimal?RelativeX {get;set;}

[MusicXmlAttribute("relative-y" )]
[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
public	decimal?RelativeY {get;set;}

[MusicXmlAttribute("space-length")]
[ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
public	decimal?SpaceLength {get;set;}
}
