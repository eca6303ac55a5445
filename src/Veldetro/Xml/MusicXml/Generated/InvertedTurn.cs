/*
 * Holds one MusicXML inverted-turn ornament as a plain data object, with one mapped, documented
 * property per XML attribute and no logic. It implements ITurnXml, IOrnamentExtendedXml and
 * IOrnamentXml, so turn-specific code and general ornament code can both reach it. Compared with
 * the inverted mordent, it has Slash instead of Approach, Departure and Long. Its documented
 * defaults also differ: 4 beats, and beats landing at 25 and 75 percent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>
/// Serializable only concerns .NET runtime serialization; the XML mapping comes from the attributes
/// on each property.
/// </summary>
[ Serializable ]
public class InvertedTurn : MXml , ITurnXml, IOrnamentExtendedXml, IOrnamentXml
{
    /// <summary>
    /// Null, true and false are distinct here, so "not given" is not the same as an explicit no.
    /// </summary>
    [MusicXmlAttribute("accelerate")]
    [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
    public bool? Accelerate { get; set; }
    
    /// <summary>
    /// This is a nullable decimal, so a missing count stays null rather than becoming the
    /// documented 4.
    /// </summary>
    [MusicXmlAttribute("beats")]
    [ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 4 if not specified.")]
    public decimal? Beats { get; set; }
    
    [MusicXmlAttribute("color")]
    [ApiDocs("Indicates the color of an element.")]
    public string? Color { get; set; }
    
    /// <summary>
    /// The absolute positions (DefaultX, DefaultY) and the offsets (RelativeX, RelativeY) are
    /// stored independently; nothing in this class resolves a final position.
    /// </summary>
    [MusicXmlAttribute("default-x")]
    [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultX { get; set; }
    
    [MusicXmlAttribute("default-y")]
    [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultY { get; set; }
    
    /// <summary>
    /// The font values are kept as raw strings, for example a numeric point size stays text.
    /// </summary>
    [MusicXmlAttribute("font-family")]
    [ApiDocs("A comma-separated list of font names.")]
    public string? FontFamily { get; set; }
    
    [MusicXmlAttribute("font-size")]
    [ApiDocs("One of the CSS sizes or a numeric point size.")]
    public string? FontSize { get; set; }
    
    [MusicXmlAttribute("font-style")]
    [ApiDocs("Normal or italic style.")]
    public string? FontStyle { get; set; }
    
    [MusicXmlAttribute("font-weight")]
    [ApiDocs("Normal or bold weight.")]
    public string? FontWeight { get; set; }
    
    /// <summary>
    /// This is a percentage of the note's duration. With the documented defaults, the second beat
    /// lands at 25 and the last at 75, but the class stores whatever is set without range checks.
    /// </summary>
    [MusicXmlAttribute("last-beat")]
    [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 75 if not specified.")]
    public decimal? LastBeat { get; set; }
    
    /// <summary>
    /// This is a free string, not limited to above or below by this class.
    /// </summary>
    [MusicXmlAttribute("placement")]
    [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
    public string? Placement { get; set; }
    
    [MusicXmlAttribute("relative-x")]
    [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
    public decimal? RelativeX { get; set; }
    
    [MusicXmlAttribute("relative-y")]
    [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
    public decimal? RelativeY { get; set; }
    
    [MusicXmlAttribute("second-beat")]
    [ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 25 if not specified.")]
    public decimal? SecondBeat { get; set; }
    
    /// <summary>
    /// Slash is on this turn class but not on the inverted vertical turn.
    /// </summary>
    [MusicXmlAttribute("slash")]
    [ApiDocs("If yes, then a vertical line is used to slash the turn. It is no if not specified.")]
    public bool? Slash { get; set; }
    
    /// <summary>
    /// The documented default for StartNote is upper here, whereas it is main on the mordent; an
    /// unset property is still just null.
    /// </summary>
    [MusicXmlAttribute("start-note")]
    [ApiDocs("The starting note for playback, relative to the current note. It is upper if not specified.")]
    public string? StartNote { get; set; }
    
    /// <summary>
    /// TrillStep and TwoNoteTurn hold their format tokens as unchecked strings.
    /// </summary>
    [MusicXmlAttribute("trill-step")]
    [ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")]
    public string? TrillStep { get; set; }
    
    [MusicXmlAttribute("two-note-turn")]
    [ApiDocs("Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")]
    public string? TwoNoteTurn { get; set; }
}
