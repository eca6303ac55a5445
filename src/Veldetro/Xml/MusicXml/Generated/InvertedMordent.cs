/*
 * Holds one MusicXML inverted-mordent ornament as a plain data object. Each property pairs a
 * MusicXmlAttribute, which names the XML attribute it maps to, with ApiDocs text, and the class
 * itself has no logic. It derives from MXml and implements IMordentXml, IOrnamentExtendedXml and
 * IOrnamentXml, so code written against those interfaces can handle it together with other
 * mordents and ornaments. Every property is nullable, so a value that was never set stays null.
 * This class does not fill in the defaults that the ApiDocs texts name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>
/// Serializable only marks the type for .NET runtime serialization; the XML names come from the
/// attributes on each property.
/// </summary>
[ Serializable ]
public class InvertedMordent : MXml , IMordentXml, IOrnamentExtendedXml, IOrnamentXml
{
    /// <summary>
    /// A nullable bool has three states, so an unset value (null) is kept apart from an explicit
    /// false.
    /// </summary>
    [MusicXmlAttribute("accelerate")]
    [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
    public bool? Accelerate { get; set; }
    
    /// <summary>
    /// This is a free string that the class does not check. Among the ornament classes here, only
    /// the mordent carries Approach and Departure.
    /// </summary>
    [MusicXmlAttribute("approach")]
    [ApiDocs("Used for compound ornaments, indicating how the beginning of the ornament look relative to the main part of the mordent.")]
    public string? Approach { get; set; }
    
    /// <summary>
    /// The type is decimal rather than int, so a fractional count is stored as given; nothing here
    /// enforces the stated default of 3 or any minimum.
    /// </summary>
    [MusicXmlAttribute("beats")]
    [ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 3 if not specified.")]
    public decimal? Beats { get; set; }
    
    [MusicXmlAttribute("color")]
    [ApiDocs("Indicates the color of an element.")]
    public string? Color { get; set; }
    
    /// <summary>
    /// DefaultX and DefaultY give an origin, and RelativeX and RelativeY shift away from it; the
    /// class stores all four separately and never combines them.
    /// </summary>
    [MusicXmlAttribute("default-x")]
    [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultX { get; set; }
    
    [MusicXmlAttribute("default-y")]
    [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultY { get; set; }
    
    [MusicXmlAttribute("departure")]
    [ApiDocs("Used for compound ornaments, indicating how the ending of the ornament look relative to the main part of the mordent.")]
    public string? Departure { get; set; }
    
    /// <summary>
    /// The four font properties are plain strings, so a size such as a CSS keyword or the number 12
    /// is kept as text and not parsed.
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
    /// SecondBeat and LastBeat are percentages of the note's duration, so 50 would mean halfway
    /// through. The class does not check that they lie between 0 and 100, or that SecondBeat comes
    /// before LastBeat.
    /// </summary>
    [MusicXmlAttribute("last-beat")]
    [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 24 if not specified.")]
    public decimal? LastBeat { get; set; }
    
    /// <summary>
    /// Long appears on this mordent class but on neither turn class in this set.
    /// </summary>
    [MusicXmlAttribute("long")]
    [ApiDocs("Specifies if the ornament is longer than usual. The value is no if not specified.")]
    public bool? Long { get; set; }
    
    /// <summary>
    /// Any string is accepted here, not only the words above or below.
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
    [ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 12 if not specified.")]
    public decimal? SecondBeat { get; set; }
    
    /// <summary>
    /// StartNote, TrillStep and TwoNoteTurn take a fixed set of tokens in the format, but they are
    /// held as strings, so this class does not reject an unknown token.
    /// </summary>
    [MusicXmlAttribute("start-note")]
    [ApiDocs("The starting note for playback, relative to the current note. It is main if not specified.")]
    public string? StartNote { get; set; }
    
    [MusicXmlAttribute("trill-step")]
    [ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")]
    public string? TrillStep { get; set; }
    
    [MusicXmlAttribute("two-note-turn")]
    [ApiDocs("Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")]
    public string? TwoNoteTurn { get; set; }
}
