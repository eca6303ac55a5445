/*
 * Models the MusicXML triple-tongue technical mark, which has no text or child elements and only
 * display attributes: position, font, color and placement. Every property is nullable or a
 * reference, so an instance with nothing set stands for a bare element with no attributes.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class TripleTongue : MXml
{
/// <summary>
/// DefaultX and RelativeX may both be set. Each is stored as read, and they are not combined into
/// one position here.
/// </summary>
[MusicXmlAttribute("default-x")]
[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
public decimal? DefaultX { get; set; }
[MusicXmlAttribute("default-y")]
[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
public decimal? DefaultY { get; set; }
/// <summary>
/// The four font fields are strings with no parsing, so a CSS size name and a numeric point size
/// are both kept as text.
/// </summary>
[MusicXmlAttribute("font-family")]
[ApiDocs("A comma-separated list of font names.")]
public string FontFamily { get; set; }
[MusicXmlAttribute("font-size")]
[ApiDocs("One of the CSS sizes or a numeric point size.")]
public string FontSize { get; set; }
[MusicXmlAttribute("font-style")]
[ApiDocs("Normal or italic style.")]
public string FontStyle { get; set; }
[MusicXmlAttribute("font-weight")]
[ApiDocs("Normal or bold weight.")]
public string FontWeight { get; set; }
/// <summary>
/// Color is kept as the raw attribute text and is not parsed into a color value.
/// </summary>
[MusicXmlAttribute("color")]
[ApiDocs("Indicates the color of an element.")]
public string Color { get; set; }
/// <summary>
/// Placement is plain text, and values other than above or below are not rejected.
/// </summary>
[MusicXmlAttribute("placement")]
[ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
public string Placement { get; set; }
[MusicXmlAttribute("relative-x")]
[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
public decimal? RelativeX { get; set; }
[MusicXmlAttribute("relative-y")]
[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
public decimal? RelativeY { get; set; }
	}
}
