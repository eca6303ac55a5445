/*
 * Declares data classes that model MusicXML elements, one class per element, for a reader and
 * writer driven by attributes on the properties. Each property carries either a MusicXmlAttribute
 * naming the XML attribute it stands for, or a MusicXmlContent naming a child element or "#text"
 * for the element's own text. An ApiDocs string on many properties describes them. The classes
 * hold no logic: every property is an auto-property with no initializer or check, so a value is
 * exactly what was assigned and nullable values start as null. Classes relate only through
 * property types, as VirtualInstrument holds a VirtualLibrary and a VirtualName, and all of them
 * derive directly from MXml.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// Holds only attributes, with no text or child content. UpBow and WithBar declare the same ten
    /// attributes again rather than inheriting them, so a change to one of them has to be repeated
    /// in each class.
    /// </summary>
    public class Unstress : MXml
    {
        /// <summary>
        /// Held as free text. Nothing here checks its format, so any string assigned is kept as
        /// given.
        /// </summary>
        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        /// <summary>
        /// Nullable, so an absent attribute stays null instead of reading as 0. As a decimal, a
        /// fractional value such as 12.5 is held exactly rather than as a binary float.
        /// </summary>
        [ApiDocs(
            "Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Null means no vertical override, while 0 is a real value and places the origin on the
        /// top staff line itself.
        /// </summary>
        [ApiDocs(
            "Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// The whole list stays in one string, so a value with several font names is not split into
        /// separate names here.
        /// </summary>
        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string rather than a number because the value may be a size keyword as well as a point
        /// size, so turning it into points is left to the code that uses it.
        /// </summary>
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        /// <summary>
        /// Not limited to the two named values. Any string is accepted and kept.
        /// </summary>
        [ApiDocs("Normal or italic style.")]
        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [ApiDocs("Normal or bold weight.")]
        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        /// <summary>
        /// A plain string, so nothing restricts it to above or below.
        /// </summary>
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        /// <summary>
        /// Applied on top of DefaultX or the computed position. Null means no shift, which differs
        /// from an explicit 0 only in whether the attribute is present.
        /// </summary>
        [ApiDocs(
            "Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [ApiDocs(
            "Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }
    }

    /// <summary>
    /// Declares the same attribute set as Unstress, so the two classes differ only by type and by
    /// the element each stands for.
    /// </summary>
    public class UpBow : MXml
    {
        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        /// <summary>
        /// Null and 0 differ here as in every nullable position property: null leaves the attribute
        /// unset.
        /// </summary>
        [ApiDocs(
            "Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [ApiDocs(
            "Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// Kept as a string so that both keyword sizes and numeric sizes fit in one property.
        /// </summary>
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [ApiDocs("Normal or italic style.")]
        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [ApiDocs("Normal or bold weight.")]
        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        /// <summary>
        /// Unchecked string, as in the other classes.
        /// </summary>
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [ApiDocs(
            "Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [ApiDocs(
            "Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }
    }

    /// <summary>
    /// Implementing both ornament interfaces lets an instance be passed wherever either interface
    /// is expected. Beside the print attributes it adds the trill playback attributes. The defaults
    /// quoted in its ApiDocs are not applied here: unset properties stay null, so code that plays
    /// the turn back must substitute them itself.
    /// </summary>
    public class VerticalTurn : MXml, IOrnamentExtendedXml, IOrnamentXml
    {
        /// <summary>
        /// A nullable bool has three states. Null leaves the attribute unset, so the documented
        /// default applies only if a consumer supplies it.
        /// </summary>
        [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
        [MusicXmlAttribute("accelerate")]
        public bool? Accelerate { get; set; }

        /// <summary>
        /// Stored as a decimal although it counts notes, so a fractional value such as 3.5 is held
        /// without being rejected.
        /// </summary>
        [ApiDocs(
            "The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 3 if not specified.")]
        [MusicXmlAttribute("beats")]
        public decimal? Beats { get; set; }

        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        [ApiDocs(
            "Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [ApiDocs(
            "Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [ApiDocs("Normal or italic style.")]
        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [ApiDocs("Normal or bold weight.")]
        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        /// <summary>
        /// Read together with SecondBeat as percentages of the note's duration. For a duration of
        /// 480 units with the documented defaults of 12 and 24, the second beat lands at 57.6 units
        /// and the last beat at 115.2. Nothing here checks that SecondBeat is below LastBeat or
        /// that either stays within 0 to 100.
        /// </summary>
        [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 24 if not specified.")]
        [MusicXmlAttribute("last-beat")]
        public decimal? LastBeat { get; set; }

        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [ApiDocs(
            "Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [ApiDocs(
            "Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Null stands for the documented default of 12. The value is not filled in by this class.
        /// </summary>
        [ApiDocs(
            "The percentage of the way through the duration for landing on the second beat. It is 12 if not specified.")]
        [MusicXmlAttribute("second-beat")]
        public decimal? SecondBeat { get; set; }

        /// <summary>
        /// A free string, so its documented default of main is never stored. An unset value reads
        /// as null.
        /// </summary>
        [ApiDocs("The starting note for playback, relative to the current note. It is main if not specified.")]
        [MusicXmlAttribute("start-note")]
        public string StartNote { get; set; }

        /// <summary>
        /// As with StartNote, the default of whole is implied only by the docs and never assigned.
        /// </summary>
        [ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")]
        [MusicXmlAttribute("trill-step")]
        public string TrillStep { get; set; }

        /// <summary>
        /// Null here and a stored "none" describe the same playback but are distinct values to code
        /// that compares them.
        /// </summary>
        [ApiDocs(
            "Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")]
        [MusicXmlAttribute("two-note-turn")]
        public string TwoNoteTurn { get; set; }
    }

    /// <summary>
    /// Holds only child elements. Each child is a separate class carrying its text, and an
    /// unassigned child stays null.
    /// </summary>
    public class VirtualInstrument : MXml
    {
        /// <summary>
        /// Maps to the virtual-library child element. The element's text lives in
        /// VirtualLibrary.Value, not in this class.
        /// </summary>
        [MusicXmlContent("virtual-library")]
        public VirtualLibrary VirtualLibrary { get; set; }

        [MusicXmlContent("virtual-name")]
        public VirtualName VirtualName { get; set; }
    }

    /// <summary>
    /// Text-only element. The string is the whole of its content, with no attributes.
    /// </summary>
    public class VirtualLibrary : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Same shape as VirtualLibrary: one text value and nothing else.
    /// </summary>
    public class VirtualName : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }

    /// <summary>
    /// The text is parsed into a non-nullable ushort, so an unassigned voice reads as 0 and cannot
    /// be told apart from an explicit 0. Only values from 0 to 65535 fit, and non-numeric text
    /// cannot be held.
    /// </summary>
    public class Voice : MXml
    {
        [MusicXmlContent("#text")]
        public ushort Value { get; set; }
    }

    /// <summary>
    /// A non-nullable decimal, so an unassigned volume reads as 0, the same as an explicit 0.
    /// </summary>
    public class Volume : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }

    /// <summary>
    /// Has only attributes and no content, and both of them are plain strings.
    /// </summary>
    public class Wait : MXml
    {
        [ApiDocs("Restricts the &lt;wait&gt; to apply to a single player.")]
        [MusicXmlAttribute("player")]
        public string Player { get; set; }

        /// <summary>
        /// Kept as one raw string, so a list of pass numbers is not split or validated here.
        /// </summary>
        [ApiDocs("Restricts the &lt;wait&gt; to apply to a set of times through a repeated section.")]
        [MusicXmlAttribute("time-only")]
        public string TimeOnly { get; set; }
    }

    /// <summary>
    /// Same playback attributes as VerticalTurn but with different documented defaults: 4 beats, 25
    /// and 75 percent, and an upper start note. Only the ApiDocs text differs; unset properties are
    /// still null. It also adds Type, Number and Smufl.
    /// </summary>
    public class WavyLine : MXml, IOrnamentExtendedXml, IOrnamentXml
    {
        /// <summary>
        /// A free string. Nothing enforces the continue value inside a barline or restricts the
        /// value to start, stop or continue.
        /// </summary>
        [ApiDocs("Indicates if this is the start, stop, or continuation of the wavy line. The value should be continue whenever used within a &lt;barline&gt; element.")]
        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
        [MusicXmlAttribute("accelerate")]
        public bool? Accelerate { get; set; }

        [ApiDocs(
            "The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 4 if not specified.")]
        [MusicXmlAttribute("beats")]
        public decimal? Beats { get; set; }

        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        [ApiDocs(
            "Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [ApiDocs(
            "Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// With the documented defaults on a duration of 480 units, the second beat lands at 120
        /// units and the last beat at 360.
        /// </summary>
        [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 75 if not specified.")]
        [MusicXmlAttribute("last-beat")]
        public decimal? LastBeat { get; set; }

        /// <summary>
        /// Unsigned and nullable, so negative numbers cannot be held and an absent number stays
        /// null. Pairing starts and stops that share a number is not done in this class.
        /// </summary>
        [ApiDocs("Distinguishes multiple wavy lines when they overlap in MusicXML document order.")]
        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [ApiDocs(
            "Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [ApiDocs(
            "Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        [ApiDocs(
            "The percentage of the way through the duration for landing on the second beat. It is 25 if not specified.")]
        [MusicXmlAttribute("second-beat")]
        public decimal? SecondBeat { get; set; }

        /// <summary>
        /// Holds a glyph name as a plain string. The name is not checked against any glyph range.
        /// </summary>
        [ApiDocs(
            "Specifies a particular wavy line glyph from the Standard Music Font Layout (SMuFL) <a href='https://www.w3.org/2021/03/smufl14/tables/multi-segment-lines.html'>Multi-segment lines</a> range.")]
        [MusicXmlAttribute("smufl")]
        public string Smufl { get; set; }

        [ApiDocs("The starting note for playback, relative to the current note. It is upper if not specified.")]
        [MusicXmlAttribute("start-note")]
        public string StartNote { get; set; }

        [ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")]
        [MusicXmlAttribute("trill-step")]
        public string TrillStep { get; set; }

        [ApiDocs(
            "Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")]
        [MusicXmlAttribute("two-note-turn")]
        public string TwoNoteTurn { get; set; }
    }

    /// <summary>
    /// Implementing IScoreSpanXml lets a wedge be handled wherever that interface is expected.
    /// Unlike the other classes here, its DefaultX is measured from the start of the measure, not
    /// from the note. A value copied between a Wedge and another class therefore refers to a
    /// different origin.
    /// </summary>
    public class Wedge : MXml, IScoreSpanXml
    {
        /// <summary>
        /// Kept as a string, so the crescendo, diminuendo and stop values are not enforced, and a
        /// start is not matched to its stop here.
        /// </summary>
        [ApiDocs("The value is crescendo for the start of a wedge that is closed at the left side, diminuendo for the start of a wedge that is closed on the right side, and stop for the end of a wedge.")]
        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        /// <summary>
        /// Only meaningful when LineType is dashed, but the class keeps the value whatever LineType
        /// holds.
        /// </summary>
        [ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        [MusicXmlAttribute("dash-length")]
        public decimal? DashLength { get; set; }

        /// <summary>
        /// The origin differs from the note-relative DefaultX in the other classes, although the
        /// property has the same name and type.
        /// </summary>
        [ApiDocs(
            "Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [ApiDocs(
            "Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// Uniqueness across the document is not checked by this class. Any string, including a
        /// duplicate, is accepted.
        /// </summary>
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Free string, so a value outside solid, dashed, dotted or wavy is kept as given.
        /// </summary>
        [ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
        [MusicXmlAttribute("line-type")]
        public string LineType { get; set; }

        /// <summary>
        /// The rule limiting it to certain wedge types is not enforced. A true value on any type is
        /// stored as is.
        /// </summary>
        [ApiDocs("A value is yes indicates that a circle appears at the point of the wedge, indicating a crescendo from nothing or diminuendo to nothing. It is no if not specified, and used only when the type is crescendo, or the type is stop for a wedge that began with a diminuendo type.")]
        [MusicXmlAttribute("niente")]
        public bool? Niente { get; set; }

        /// <summary>
        /// As with WavyLine.Number, this is an unsigned nullable value. Matching overlapping wedges
        /// by number is left to other code.
        /// </summary>
        [ApiDocs("Distinguishes multiple wedges when they overlap in MusicXML document order.")]
        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [ApiDocs(
            "Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [ApiDocs(
            "Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Pairs with DashLength and, like it, is stored even when the line is not dashed.
        /// </summary>
        [ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        [MusicXmlAttribute("space-length")]
        public decimal? SpaceLength { get; set; }

        /// <summary>
        /// Tenths are tenths of the staff interline space, so a spread of 15 opens the wedge to one
        /// and a half staff spaces. It is held even at the positions where the docs say it is
        /// ignored.
        /// </summary>
        [ApiDocs("Indicates the gap between the top and bottom of the wedge as measured in tenths. Ignored if specified at the start of a crescendo wedge or the end of a diminuendo wedge.")]
        [MusicXmlAttribute("spread")]
        public decimal? Spread { get; set; }
    }

    /// <summary>
    /// The only class here that combines its own text content with attributes. The text sits in
    /// Value, and the same ten print attributes as Unstress and UpBow sit beside it.
    /// </summary>
    public class WithBar : MXml
    {
        /// <summary>
        /// The element's text as a string. Its meaning is not parsed here.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Declared again here rather than inherited, so it must be kept in step with the same
        /// property in Unstress and UpBow.
        /// </summary>
        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        [ApiDocs(
            "Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [ApiDocs(
            "Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// The full list stays in one string, as in the other classes.
        /// </summary>
        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [ApiDocs("Normal or italic style.")]
        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [ApiDocs("Normal or bold weight.")]
        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        /// <summary>
        /// Unchecked string, with null when unset.
        /// </summary>
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [ApiDocs(
            "Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Null leaves the attribute unset, while 0 is an explicit zero shift.
        /// </summary>
        [ApiDocs(
            "Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }
    }
}
