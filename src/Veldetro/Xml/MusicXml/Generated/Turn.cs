/*
 * Models a MusicXML turn ornament, with the same playback, font, color and position attributes as
 * TrillMark plus a slash flag. It implements ITurnXml and IOrnamentExtendedXml, so code can treat
 * it either as a turn or, alongside TrillMark, as a general extended ornament. Every property is
 * nullable and none carries its documented default, so a null marks an absent attribute, and
 * callers must supply the turn's own defaults, which differ from a trill's.
 */
using System.Xml.Serialization;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class Turn : MXml, ITurnXml, IOrnamentExtendedXml
{
/// <summary>
/// Null and false are different values: null means the attribute was absent, which the docs treat
/// as no.
/// </summary>
[MusicXmlAttribute("slash")]
[ApiDocs("If yes, then a vertical line is used to slash the turn. It is no if not specified.")]
public bool? Slash { get; set; }
/// <summary>
/// The documented defaults of 75 and 25 differ from TrillMark's 24 and 12. Code reading through
/// IOrnamentExtendedXml must choose defaults by the concrete type: a null LastBeat means 75 here
/// but 24 on a trill.
/// </summary>
[MusicXmlAttribute("last-beat")]
[ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 75 if not specified.")]
public decimal? LastBeat { get; set; }
[MusicXmlAttribute("second-beat")]
[ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 25 if not specified.")]
public decimal? SecondBeat { get; set; }
[MusicXmlAttribute("trill-step")]
[ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")]
public string TrillStep { get; set; }
/// <summary>
/// TwoNoteTurn and TrillStep are unchecked strings, kept as read.
/// </summary>
[MusicXmlAttribute("two-note-turn")]
[ApiDocs("Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")]
public string TwoNoteTurn { get; set; }
[MusicXmlAttribute("accelerate")]
[ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
public bool? Accelerate { get; set; }
/// <summary>
/// A decimal like TrillMark's Beats. A null here means the documented four notes, not TrillMark's
/// three.
/// </summary>
[MusicXmlAttribute("beats")]
[ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 4 if not specified.")]
public decimal? Beats { get; set; }
/// <summary>
/// Free text, where a null means upper, while TrillMark documents main for the same attribute.
/// </summary>
[MusicXmlAttribute("start-note")]
[ApiDocs("The starting note for playback, relative to the current note. It is upper if not specified.")]
public string StartNote { get; set; }
/// <summary>
/// The remaining fields are display attributes only, stored as read and the same as those on
/// TrillMark.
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
