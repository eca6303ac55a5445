/*
 * Plain data classes, each derived from MXml, that each hold one MusicXML element. Element text
 * goes in a property tagged MusicXmlContent("#text"), child elements go in properties tagged
 * MusicXmlContent with the child's name, and XML attributes go in properties tagged
 * MusicXmlAttribute with the attribute's name. No class has methods or logic, and the tags are the
 * only link between a property and its MusicXML name. Optional attributes use nullable types, so
 * an absent one stays null. The few non-nullable value properties (the uint text values and the
 * Supports type flag) read 0 or false when never set. ApiDocs texts describe values but enforce
 * none of them.
 */
using System;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    /// <summary>
    /// Holds the element text as a raw string, so any text is kept exactly as given; nothing here
    /// limits it to a set of staff kinds.
    /// </summary>
    public class StaffType : MXml {
        /// <summary>
        /// "#text" marks the property as the element's own character content rather than an
        /// attribute or a child element; each text-holding class below uses the same marker.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public  string Value {get;set; }
    }
    /// <summary>
    /// Value is a non-nullable uint, so a new Staves reads 0 until it is set. A stored 0 cannot be
    /// told apart from one that was never assigned, and negative counts cannot be held at all.
    /// </summary>
    public class Staves : MXml {
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public  uint Value {get;set; }
    }
    /// <summary>
    /// Pairs the stem direction text with four optional positioning values. Each is decimal?, so an
    /// omitted attribute stays null rather than reading as 0, which would be a real offset.
    /// </summary>
    public class Stem : MXml {
        /// <summary>
        /// The direction text is stored unchecked; any string is accepted.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public  string Value {get;set; }
        /// <summary>
        /// Color is kept as raw text; no colour format is parsed or checked in this class.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public  string Color {get;set; }
        /// <summary>
        /// decimal holds fractional tenths such as 12.5 exactly, with no binary rounding, and null
        /// means the attribute was absent.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("For down and up stems, changes the computation of the default horizontal position of the end of the stem. The origin is changed relative to the left-hand side of the note. Positive x is right and negative x is left.")]
        public  decimal? DefaultX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("For down and up stems, changes the computation of the default vertical position of the end of the stem. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.")]
        public  decimal? DefaultY {get;set; }
        /// <summary>
        /// The default and relative offsets are separate values that a consumer combines. For
        /// example, DefaultX 10 with RelativeX -2.5 places the stem end at 7.5. When DefaultX is
        /// null, the relative value applies to the program's own computed position instead.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("For down and up stems, changes the horizontal position of the end of the stem relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.")]
        public  decimal? RelativeX {get;set; }
        /// <summary>
        /// No clamping happens here, so a negative value such as -40 is stored even when it would
        /// flip the stem; ignoring such values is left to whoever reads it.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("For down and up stems, changes the vertical position of the end of the stem relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y lengthens a stem while negative y shortens it. Negative values of relative-y that would flip a stem instead of shortening it are ignored.")]
        public  decimal? RelativeY {get;set; }
    }
    /// <summary>
    /// The step text is stored as given; no letter range or case rule is enforced, so unexpected
    /// text passes through unchanged.
    /// </summary>
    public class Step : MXml {
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public  string Value {get;set; }
    }
    /// <summary>
    /// Wraps the stick type text in its own object so that Stick can hold it as a child element.
    /// </summary>
    public class StickType : MXml {
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public  string Value {get;set; }
    }
    /// <summary>
    /// Wraps the material text so that Stick can reference it as a child element, in parallel with
    /// StickType.
    /// </summary>
    public class StickMaterial : MXml {
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public  string Value {get;set; }
    }
    /// <summary>
    /// Unlike the text-only classes, the content tags here name child elements ("stick-type",
    /// "stick-material"), and the properties hold object references. A null reference means that
    /// child is absent.
    /// </summary>
    public class Stick : MXml {
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("stick-type")]
        public  StickType StickType {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("stick-material")]
        public  StickMaterial StickMaterial {get;set; }
        /// <summary>
        /// bool? keeps three states: true, false, and null for an omitted attribute. The "no"
        /// default in the ApiDocs is not filled in here, so callers must treat null as false
        /// themselves.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("dashed-circle")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the presence of a dashed circle around the round beater part of a pictogram. The value is no if not specified.")]
        public  bool? DashedCircle {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("parentheses")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the presence of parentheses around the round beater part of a pictogram. The value is no if not specified.")]
        public  bool? Parentheses {get;set; }
        /// <summary>
        /// Tip is free text; arrow direction names are neither checked nor mapped to values.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("tip")]
        [IZ.Core.Data.Attributes.ApiDocs("Represents the direction in which the tip of a stick or beater points, using Unicode arrow terminology.")]
        public  string Tip {get;set; }
    }
    /// <summary>
    /// The location text is kept raw, with no list of allowed values applied.
    /// </summary>
    public class StickLocation : MXml {
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public  string Value {get;set; }
    }
    /// <summary>
    /// Has no text content property, only attributes, so the element's presence is what it conveys.
    /// Every property here may be null, and a bare instance is still complete.
    /// </summary>
    public class Stopped : MXml {
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public  string Color {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultY {get;set; }
        /// <summary>
        /// The whole comma-separated font list stays in one string; it is not split into names.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public  string FontFamily {get;set; }
        /// <summary>
        /// FontSize is a string because it may be a CSS keyword or a number. Both "large" and "12"
        /// fit, whereas a decimal could not hold "large".
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public  string FontSize {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public  string FontStyle {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public  string FontWeight {get;set; }
        /// <summary>
        /// Placement is plain text; nothing here restricts it to above or below.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("placement")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public  string Placement {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public  decimal? RelativeX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public  decimal? RelativeY {get;set; }
        /// <summary>
        /// Holds a glyph name as plain text; no lookup against any font happens in this class.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("smufl")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
        public  string Smufl {get;set; }
    }
    /// <summary>
    /// Has no properties, so an instance carries meaning only by being present within its parent.
    /// </summary>
    public class Straight : MXml {
    }
    /// <summary>
    /// Carries the same attribute properties as Stopped except Smufl. The two classes are related
    /// only through MXml, so code handling both cannot treat one as the other.
    /// </summary>
    public class Stress : MXml {
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public  string Color {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultY {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public  string FontFamily {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public  string FontSize {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public  string FontStyle {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public  string FontWeight {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("placement")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public  string Placement {get;set; }
        /// <summary>
        /// Same combining rule as the other relative offsets: DefaultX 4 plus RelativeX 1.5 gives
        /// 5.5, and null means no adjustment was given.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public  decimal? RelativeX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public  decimal? RelativeY {get;set; }
    }
    /// <summary>
    /// Inside this namespace the simple name String refers to this class, not System.String, even
    /// though System is imported. The lowercase keyword string used by the properties still means
    /// System.String.
    /// </summary>
    public class String : MXml {
        /// <summary>
        /// The string number is a non-nullable uint, so 0 is the unset state and a new instance
        /// reports 0.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public  uint Value {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public  string Color {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultY {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public  string FontFamily {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public  string FontSize {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public  string FontStyle {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public  string FontWeight {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("placement")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public  string Placement {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public  decimal? RelativeX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public  decimal? RelativeY {get;set; }
    }
    /// <summary>
    /// Carries more text layout attributes (halign, valign, id) than the other marks here. Its
    /// DefaultX origin is the measure start, so copying DefaultX over from a note-based class such
    /// as Stopped would shift the mark.
    /// </summary>
    public class StringMute : MXml {
        /// <summary>
        /// The on or off choice is plain text and is not validated here.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies if the string mute is going on or off.")]
        public  string Type {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public  string Color {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultY {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public  string FontFamily {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public  string FontSize {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public  string FontStyle {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public  string FontWeight {get;set; }
        /// <summary>
        /// A null Halign is kept as null; falling back to a justify value is not done in this
        /// class.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("halign")]
        [IZ.Core.Data.Attributes.ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public  string Halign {get;set; }
        /// <summary>
        /// This class does not check that the id is unique across the document, so duplicate ids
        /// are stored without complaint.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public  string Id {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public  decimal? RelativeX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public  decimal? RelativeY {get;set; }
        /// <summary>
        /// Valign is stored as raw text; any default alignment is left to the reader.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("valign")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public  string Valign {get;set; }
    }
    /// <summary>
    /// Holds the same attribute properties as Stress plus a Type attribute for the accent's
    /// direction.
    /// </summary>
    public class StrongAccent : MXml {
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public  string Color {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultY {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public  string FontFamily {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public  string FontSize {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public  string FontStyle {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public  string FontWeight {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("placement")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public  string Placement {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public  decimal? RelativeX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public  decimal? RelativeY {get;set; }
        /// <summary>
        /// Null means the attribute was omitted. The "up" default in the ApiDocs is not
        /// substituted, so a reader must map null to up itself.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates if the point of the accent is down or up. The default value is up.")]
        public  string Type {get;set; }
    }
    /// <summary>
    /// Holds text plus formatting and offset attributes but, unlike Stopped, Stress and String, has
    /// no Placement property.
    /// </summary>
    public class Suffix : MXml {
        /// <summary>
        /// The suffix text is stored exactly as given; no trimming or checks apply.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public  string Value {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public  string Color {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public  decimal? DefaultY {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public  string FontFamily {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public  string FontSize {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public  string FontStyle {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public  string FontWeight {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public  decimal? RelativeX {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public  decimal? RelativeY {get;set; }
    }
    /// <summary>
    /// Holds only attributes and no text content. Its Value property is the XML "value" attribute,
    /// unlike the Value properties elsewhere, which are tagged "#text".
    /// </summary>
    public class Supports : MXml {
        /// <summary>
        /// The element name is free text; it is not checked against the element classes in this
        /// file.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("element")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the element that is supported or not by the encoding.")]
        public  string Element {get;set; }
        /// <summary>
        /// Type is a non-nullable bool, so it reads false, the "no" case, until set. An omitted
        /// attribute cannot be told apart from an explicit no.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("If yes, the absence of a particular element with a specified attribute or value is meaningful. It indicates that this information is not present in the score. If no, the absence is not meaningful because the encoding does not include this type of information.")]
        public  bool Type {get;set; }
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("attribute")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates a specific element attribute that is supported or not by the encoding.")]
        public  string Attribute {get;set; }
        /// <summary>
        /// Nothing here enforces the pairing with Attribute, so a Value with a null Attribute is
        /// stored as given.
        /// </summary>
        [global::Veldetro.Xml.MusicXml.BaseClasses.MusicXmlAttribute("value")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates a specific attribute value that is supported or not by the encoding. Only used together with the attribute attribute.")]
        public  string Value {get;set; }
    }


}
