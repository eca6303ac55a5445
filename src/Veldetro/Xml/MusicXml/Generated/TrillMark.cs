/*
 * Holds the attribute values of a MusicXML trill-mark element as plain properties, each tagged
 * with the MusicXML attribute name it maps to, and has no child content. Through
 * IOrnamentExtendedXml it shares the ornament playback attributes with Turn, but the defaults in
 * its docs differ, so code reading either one through that interface must not assume a single set
 * of defaults. No property has an initializer, so every value starts null, and a null means the
 * attribute was not given.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class TrillMark : MXml, IOrnamentExtendedXml
{
/// <summary>
/// Stays null when the attribute is absent, because the documented default of 24 is not filled in
/// here. Playback code must apply that default itself, and Turn documents 75 for the same
/// attribute.
/// </summary>
[MusicXmlAttribute("last-beat")]
[ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 24 if not specified.")]
public decimal? LastBeat { get; set; }
[MusicXmlAttribute("second-beat")]
[ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 12 if not specified.")]
public decimal? SecondBeat { get; set; }
/// <summary>
/// Stored as free text with no check against the allowed values, so any string read from a file
/// passes through unchanged.
/// </summary>
[MusicXmlAttribute("trill-step")]
[ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")]
public string TrillStep { get; set; }
[MusicXmlAttribute("two-note-turn")]
[ApiDocs("Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")]
public string TwoNoteTurn { get; set; }
[MusicXmlAttribute("accelerate")]
[ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
public bool? Accelerate { get; set; }
/// <summary>
/// A decimal rather than an integer, so a fractional count is kept as given. Null means the
/// documented three notes apply.
/// </summary>
[MusicXmlAttribute("beats")]
[ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 3 if not specified.")]
public decimal? Beats { get; set; }
[MusicXmlAttribute("start-note")]
[ApiDocs("The starting note for playback, relative to the current note. It is main if not specified.")]
public string StartNote { get; set; }
/// <summary>
/// The fields from here on are the shared color, font and position attributes, the same set found
/// on TripleTongue and Turn.
/// </summary>
[MusicXmlAttribute("color")]
[ApiDocs("Indicates the color of an element.")]
public string Color { get; set; }
[MusicXmlAttribute("default-x")]
[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
public decimal? DefaultX { get; set; }
[MusicXmlAttribute("default-y")]
[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
public decimal? DefaultY { get; set; }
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
