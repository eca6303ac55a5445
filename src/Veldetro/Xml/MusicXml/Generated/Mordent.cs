/*
 * Binds a MusicXML mordent's display and playback attributes, all nullable so an absent attribute
 * reads as null. Through IMordentXml, which extends IOrnamentExtendedXml and IOrnamentXml,
 * ornament code can treat it like other ornaments with trill-sound members. The defaults named in
 * the ApiDocs are not filled in here; a consumer must apply them when a value is null.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A mordent: a quick alternation of the main note with the note below.</summary>
public class Mordent : MXml, IMordentXml
{
    [MusicXmlAttribute("accelerate")]
    [ApiDocs("If yes, the alternation accelerates. It is no if not specified.")]
    public bool? Accelerate { get; set; }

    /// <summary>
    /// Approach, Departure and Long come from IMordentXml; the other playback attributes come from
    /// IOrnamentExtendedXml.
    /// </summary>
    [MusicXmlAttribute("approach")]
    [ApiDocs("For compound ornaments: whether the start comes from above or below.")]
    public string Approach { get; set; }

    /// <summary>
    /// Decimal, so a fractional value is kept as written; null means three notes, such as main,
    /// lower, main.
    /// </summary>
    [MusicXmlAttribute("beats")]
    [ApiDocs("The number of distinct notes played. It is 3 if not specified.")]
    public decimal? Beats { get; set; }

    [MusicXmlAttribute("departure")]
    [ApiDocs("For compound ornaments: whether the end goes above or below.")]
    public string Departure { get; set; }

    /// <summary>
    /// Both this and SecondBeat are percentages of the note's duration: with the defaults 24 and
    /// 12, a quarter note of 480 ticks puts the second beat at 57.6 and the last at 115.2 ticks.
    /// </summary>
    [MusicXmlAttribute("last-beat")]
    [ApiDocs("Percent of the duration at which the last beat lands. It is 24 if not specified.")]
    public decimal? LastBeat { get; set; }

    [MusicXmlAttribute("long")]
    [ApiDocs("If yes, the mordent is longer than usual. It is no if not specified.")]
    public bool? Long { get; set; }

    [MusicXmlAttribute("placement")]
    [ApiDocs("Whether the mark is above or below the note.")]
    public string Placement { get; set; }

    [MusicXmlAttribute("second-beat")]
    [ApiDocs("Percent of the duration at which the second beat lands. It is 12 if not specified.")]
    public decimal? SecondBeat { get; set; }

    [MusicXmlAttribute("start-note")]
    [ApiDocs("The note playback starts on. It is main if not specified.")]
    public string StartNote { get; set; }

    /// <summary>
    /// Raw string such as whole, half or unison, not mapped to an enum.
    /// </summary>
    [MusicXmlAttribute("trill-step")]
    [ApiDocs("The step to the alternating note. It is whole if not specified.")]
    public string TrillStep { get; set; }

    [MusicXmlAttribute("two-note-turn")]
    [ApiDocs("The two-note turn at the end, if any. It is none if not specified.")]
    public string TwoNoteTurn { get; set; }
}
