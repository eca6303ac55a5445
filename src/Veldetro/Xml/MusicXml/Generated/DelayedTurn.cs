namespace Veldetro.Xml.MusicXml.Generated
{
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Veldetro.Xml.MusicXml.BaseClasses;
    using IZ.Core.Data.Attributes;

    /// <summary>
    /// Maps a delayed turn ornament. Its shape is identical to DelayedInvertedTurn. The nullable
    /// playback attributes (beats, second-beat, last-beat and others) stay null when absent. In
    /// that case the documented defaults (4, 25, 75, and so on) must be applied by the consumer,
    /// because nothing here fills them in.
    /// </summary>
    public class DelayedTurn : MXml, ITurnXml, IOrnamentExtendedXml, IOrnamentXml
    {
        /// <summary>
        /// If yes, the trill accelerates during playback. It is no if not specified.
        /// </summary>
        [MusicXmlAttribute("accelerate")] [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")] public bool? Accelerate { get; set; }

        /// <summary>
        /// The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 4 if not specified.
        /// </summary>
        [MusicXmlAttribute("beats")] [ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 4 if not specified.")] public decimal? Beats { get; set; }

        /// <summary>
        /// Indicates the color of an element.
        /// </summary>
        [MusicXmlAttribute("color")] [ApiDocs("Indicates the color of an element.")] public string Color { get; set; }

        /// <summary>
        /// Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.
        ///
        /// This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-x")] [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")] public decimal? DefaultX { get; set; }

        /// <summary>
        /// Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.
        ///
        /// This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-y")] [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")] public decimal? DefaultY { get; set; }

        /// <summary>
        /// A comma-separated list of font names.
        /// </summary>
        [MusicXmlAttribute("font-family")] [ApiDocs("A comma-separated list of font names.")] public string FontFamily { get; set; }

        /// <summary>
        /// One of the CSS sizes or a numeric point size.
        /// </summary>
        [MusicXmlAttribute("font-size")] [ApiDocs("One of the CSS sizes or a numeric point size.")] public string FontSize { get; set; }

        /// <summary>
        /// Normal or italic style.
        /// </summary>
        [MusicXmlAttribute("font-style")] [ApiDocs("Normal or italic style.")] public string FontStyle { get; set; }

        /// <summary>
        /// Normal or bold weight.
        /// </summary>
        [MusicXmlAttribute("font-weight")] [ApiDocs("Normal or bold weight.")] public string FontWeight { get; set; }

        /// <summary>
        /// The percentage of the way through the duration for landing on the last beat. It is 75 if not specified.
        /// </summary>
        [MusicXmlAttribute("last-beat")] [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 75 if not specified.")] public decimal? LastBeat { get; set; }

        /// <summary>
        /// Indicates whether something is above or below another element, such as a note or a notation.
        /// </summary>
        [MusicXmlAttribute("placement")] [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")] public string Placement { get; set; }

        /// <summary>
        /// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
        /// </summary>
        [MusicXmlAttribute("relative-x")] [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")] public decimal? RelativeX { get; set; }

        /// <summary>
        /// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
        /// </summary>
        [MusicXmlAttribute("relative-y")] [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")] public decimal? RelativeY { get; set; }

        /// <summary>
        /// The percentage of the way through the duration for landing on the second beat. It is 25 if not specified.
        /// </summary>
        [MusicXmlAttribute("second-beat")] [ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 25 if not specified.")] public decimal? SecondBeat { get; set; }

        /// <summary>
        /// If yes, then a vertical line is used to slash the turn. It is no if not specified.
        /// </summary>
        [MusicXmlAttribute("slash")] [ApiDocs("If yes, then a vertical line is used to slash the turn. It is no if not specified.")] public bool? Slash { get; set; }

        /// <summary>
        /// The starting note for playback, relative to the current note. It is upper if not specified.
        /// </summary>
        [MusicXmlAttribute("start-note")] [ApiDocs("The starting note for playback, relative to the current note. It is upper if not specified.")] public string StartNote { get; set; }

        /// <summary>
        /// The alternating note for playback, relative to the current note. It is whole if not specified.
        /// </summary>
        [MusicXmlAttribute("trill-step")] [ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")] public string TrillStep { get; set; }

        /// <summary>
        /// Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.
        /// </summary>
        [MusicXmlAttribute("two-note-turn")] [ApiDocs("Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")] public string TwoNoteTurn { get; set; }
    }
}
