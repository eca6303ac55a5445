/*
 * Models a figured-bass element: an ordered list of Figure children, optional duration, footnote
 * and level children, and many attributes for placement, fonts, alignment and printing. Child
 * elements are marked with MusicXmlContent under their element names, and attributes with
 * MusicXmlAttribute. Each new instance starts with an empty Figure list, so callers can add
 * figures without a null check; every other member starts null. Flags use bool?, so an absent
 * attribute stays distinct from an explicit no.
 */
#nullable disable

namespace Veldetro.Xml.MusicXml.Generated;

using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

public class FiguredBass :MXml
{
/// <summary>
/// A List because the element can hold several figures, kept in the order added. The name is
/// singular even though it holds many; assigning null through the setter brings back the null case.
/// </summary>
[MusicXmlContent("figure")]
public	List<Figure> Figure {get;set;} = new();

/// <summary>
/// Null when the figured bass has no duration child.
/// </summary>
[MusicXmlContent("duration")]
public	Duration Duration {get;set;}

[MusicXmlContent("footnote")]
public	Footnote Footnote {get;set;}

[MusicXmlContent("level")]
public	Level Level {get;set;}

[MusicXmlAttribute("color")]
[ApiDocs("Indicates the color of an element.")]
public	string Color {get;set;}

/// <summary>
/// Measured from the start of the measure, not from a note as in FigureNumber.DefaultX.
/// </summary>
[MusicXmlAttribute("default-x" )]
[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
public	decimal?DefaultX {get;set;}

[MusicXmlAttribute("default-y" )]
[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
public	decimal?DefaultY {get;set;}

[MusicXmlAttribute("font-family")]
[ApiDocs("A comma-separated list of font names.")]
public	string FontFamily {get;set;}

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
/// Null means absent. The fallback to justify is not applied here, and this class declares no
/// justify property.
/// </summary>
[MusicXmlAttribute("halign")]
[ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
public	string Halign {get;set;}

[MusicXmlAttribute("id")]
[ApiDocs("Specifies an ID that is unique to the entire document.")]
public	string Id {get;set;}

/// <summary>
/// Readers must treat null as no, since the class does not supply that default.
/// </summary>
[MusicXmlAttribute("parentheses")]
[ApiDocs("Indicates if the entire figured bass is parenthesized. It is no if not present.")]
public	bool?Parentheses {get;set;}

[MusicXmlAttribute("placement")]
[ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
public	string Placement {get;set;}

/// <summary>
/// PrintDot and PrintLyric both depend on PrintObject: with PrintObject false and PrintDot null,
/// the dot counts as not printed. The class stores only what was set and resolves none of this.
/// </summary>
[MusicXmlAttribute("print-dot")]
[ApiDocs("Controls the printing of an augmentation dot separately from the rest of the note or rest. This is especially useful for notes that overlap in different voices, or for chord sheets that contain lyrics and chords but no melody. If print-object is set to no, this attribute is also interpreted as being set to no if not present.")]
public	bool?PrintDot {get;set;}

[MusicXmlAttribute("print-lyric")]
[ApiDocs("Controls the printing of a lyric separately from the rest of the note or rest. This is especially useful for notes that overlap in different voices, or for chord sheets that contain lyrics and chords but no melody. If print-object is set to no, this attribute is also interpreted as being set to no if not present.")]
public	bool?PrintLyric {get;set;}

/// <summary>
/// Null stands for yes, so code that tests PrintObject == true must also accept null to follow that
/// default.
/// </summary>
[MusicXmlAttribute("print-object")]
[ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
public	bool?PrintObject {get;set;}

/// <summary>
/// Only consulted when nothing is printed; null means yes.
/// </summary>
[MusicXmlAttribute("print-spacing")]
[ApiDocs("Controls whether or not spacing is left for an invisible note or object. It is used only if no note, dot, or lyric is being printed. The value is yes (leave spacing) if not specified.")]
public	bool?PrintSpacing {get;set;}

[MusicXmlAttribute("relative-x" )]
[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
public	decimal?RelativeX {get;set;}

[MusicXmlAttribute("relative-y" )]
[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
public	decimal?RelativeY {get;set;}

/// <summary>
/// Free text; not checked against the allowed positions.
/// </summary>
[MusicXmlAttribute("valign")]
[ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
public	string Valign {get;set;}
}
