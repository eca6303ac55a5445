/*
 * Defines plain data classes for a set of MusicXML elements, each deriving from MXml and holding
 * no logic of its own. Each property carries a string naming the XML node it stands for: "#text"
 * for the element's own text, a child element name for nested objects and lists, or an attribute
 * name. Child elements are modelled as further classes from this set, so Credit holds CreditImage,
 * CreditSymbol and CreditType objects, and Clef holds a ClefOctaveChange. Attribute values use
 * nullable types, so an unset attribute stays null instead of falling back to a value the document
 * never held. The ApiDocs text is documentation only and changes nothing at run time.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// Has no members of its own, so an instance carries no data beyond what MXml holds; its
    /// meaning comes only from being present or absent on its parent.
    /// </summary>
    public class Chord : MXml
    {
    }

    /// <summary>
    /// Wraps a single numeric text value; decimal allows fractional steps such as "0.5" as well as
    /// negative ones such as "-1".
    /// </summary>
    public class Chromatic : MXml
    {
        /// <summary>
        /// Non-nullable, so an instance created without text content still reads 0 here, which
        /// cannot be told apart from an explicit "0".
        /// </summary>
        [MusicXmlContent(new string[] { "#text" })]
        public decimal Value { get; set; }
    }

    /// <summary>
    /// Keeps its text as a raw string with no fixed set of values checked here, so any spelling is
    /// accepted and stored unchanged.
    /// </summary>
    public class CircularArrow : MXml
    {
        [MusicXmlContent(new string[] { "#text" })]
        public string Value { get; set; }
    }

    /// <summary>
    /// Mixes child elements (Sign, Line, ClefOctaveChange) with a long list of attributes; the
    /// child properties are object references and stay null when the child is missing.
    /// </summary>
    public class Clef : MXml
    {
        [MusicXmlContent(new string[] { "sign" })]
        public Sign Sign { get; set; }

        [MusicXmlContent(new string[] { "line" })]
        public Line Line { get; set; }

        /// <summary>
        /// Held as a wrapper object rather than a plain int, so null means the child element is
        /// absent, while a non-null object with Value 0 means it is present and states zero.
        /// </summary>
        [MusicXmlContent(new string[] { "clef-octave-change" })]
        public ClefOctaveChange ClefOctaveChange { get; set; }

        /// <summary>
        /// Three states are possible: null when the attribute is absent, false for an explicit no
        /// and true for yes; code that reads this must choose its own handling of null.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "additional" })]
        [ApiDocs("Sometimes clefs are added to the staff in non-standard line positions, either to indicate cue passages, or when there are multiple clefs present simultaneously on one staff. In this situation, the additional attribute is set to 'yes' and the line value is ignored.")]
        public bool? Additional { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "after-barline" })]
        [ApiDocs("Sometimes clefs at the start of a measure need to appear after the barline rather than before, as for cues or for use after a repeated section. The after-barline attribute is set to 'yes' in this situation. This attribute is ignored for mid-measure clefs.")]
        public bool? AfterBarline { get; set; }

        /// <summary>
        /// Stored as an unparsed string, so no colour format is checked or converted on this class.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "color" })]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Null and 0 differ here: 0 places the clef exactly at the origin, while null leaves the
        /// default position in force; RelativeX and RelativeY follow the same pattern.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "default-x" })]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "default-y" })]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// The four font properties are plain strings because font-size may be a word or a number
        /// and font-family may list several names, so none are parsed on this class.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "font-family" })]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-size" })]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-style" })]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-weight" })]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "id" })]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Unsigned, so a negative staff number cannot be stored; the default of 1 for a missing
        /// attribute is not applied here, and the property simply stays null.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "number" })]
        [ApiDocs("Specifies the staff number from top to bottom within the part. The value is 1 if not present.")]
        public uint? Number { get; set; }

        /// <summary>
        /// Null is not turned into true here; a reader wanting the default must treat null as
        /// printing the clef.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "print-object" })]
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "relative-x" })]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "relative-y" })]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Kept as a free string rather than an enum, so any value assigned is held unchanged.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "size" })]
        [ApiDocs("The size attribute is used for clefs where the additional attribute is 'yes'. It is typically used to indicate cue clefs.")]
        public string Size { get; set; }
    }

    /// <summary>
    /// Holds a signed whole number of octaves, for example -1 for a clef sounding one octave lower
    /// and 1 for one octave higher; as a non-nullable int it reads 0 when no text was set.
    /// </summary>
    public class ClefOctaveChange : MXml
    {
        [MusicXmlContent(new string[] { "#text" })]
        public int Value { get; set; }
    }

    /// <summary>
    /// Has no content property at all, only attributes, so a coda carries its meaning by presence
    /// and its look by these formatting and position values.
    /// </summary>
    public class Coda : MXml
    {
        /// <summary>
        /// Color, font, position and id here match the same properties on Clef; each stays null
        /// when the attribute is absent.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "color" })]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "default-x" })]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "default-y" })]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-family" })]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-size" })]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-style" })]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-weight" })]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        /// <summary>
        /// Stored as a raw string; its fallback to a justify value is not computed here, and Coda
        /// has no Justify property at all.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "halign" })]
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "id" })]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "relative-x" })]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "relative-y" })]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Holds a glyph name as given, with no lookup or check against any glyph list.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "smufl" })]
        [ApiDocs("Specifies the exact Standard Music Font Layout (SMuFL) coda character used for the coda sign, using its SMuFL canonical glyph name.")]
        public string Smufl { get; set; }

        /// <summary>
        /// Free string; no default alignment is filled in when the attribute is absent.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "valign" })]
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }
    }

    /// <summary>
    /// Another member-less class whose only meaning is presence, like Chord.
    /// </summary>
    public class ConcertScore : MXml
    {
    }

    /// <summary>
    /// Pairs a text value with a type string; several Creator objects are told apart only by Type,
    /// so the same Type may repeat.
    /// </summary>
    public class Creator : MXml
    {
        /// <summary>
        /// Text content of the creator, kept as a string with no trimming or checks applied here.
        /// </summary>
        [MusicXmlContent(new string[] { "#text" })]
        public string Value { get; set; }

        /// <summary>
        /// Free string rather than an enum, so roles beyond the usual ones fit without changing
        /// this class.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "type" })]
        [ApiDocs("Distinguishes different creative contributions. Thus there can be multiple &lt;creator&gt; elements within an &lt;identification&gt; element. Standard values are composer, lyricist, and arranger. Other values may be used for different types of creative roles. This attribute should usually be used even if there is just a single &lt;creator&gt; element.")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Combines single optional children, list children and two attributes; the single children are
    /// separate properties, so more than one of them may be set on the same object, as nothing here
    /// enforces a choice.
    /// </summary>
    public class Credit : MXml
    {
        /// <summary>
        /// CreditImage, CreditWords and CreditSymbol each stay null when the matching child is
        /// absent.
        /// </summary>
        [MusicXmlContent(new string[] { "credit-image" })]
        public CreditImage CreditImage { get; set; }

        [MusicXmlContent(new string[] { "credit-words" })]
        public CreditWords CreditWords { get; set; }

        [MusicXmlContent(new string[] { "credit-symbol" })]
        public CreditSymbol CreditSymbol { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "id" })]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Unsigned and nullable: null leaves the page unstated, and the default of the first page
        /// is not applied here.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "page" })]
        [ApiDocs("Specifies the page number where the &lt;credit&gt; should appear. This is an integer value that starts with 1 for the first page. Its value is 1 if not specified. Since credits occur before the music, these page numbers do not refer to the page numbering specified by the &lt;print&gt; element's page-number attribute.")]
        public uint? Page { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add items or loop over it at
        /// once; assigning null later removes that guarantee.
        /// </summary>
        [MusicXmlContent(new string[] { "credit-type" })]
        public List<CreditType> CreditType { get; set; } = new List<CreditType>();

        /// <summary>
        /// Same empty-list start as CreditType; order of items is whatever order they are added in.
        /// </summary>
        [MusicXmlContent(new string[] { "link" })]
        public List<Link> Link { get; set; } = new List<Link>();

        /// <summary>
        /// Also starts empty, so a credit with no bookmark children shows a count of 0 rather than
        /// null.
        /// </summary>
        [MusicXmlContent(new string[] { "bookmark" })]
        public List<Bookmark> Bookmark { get; set; } = new List<Bookmark>();
    }

    /// <summary>
    /// Holds only attributes and no content, so the image itself is referenced through Source and
    /// never stored in the object.
    /// </summary>
    public class CreditImage : MXml
    {
        /// <summary>
        /// Same nullable pattern as elsewhere, but these DefaultX and DefaultY values are page
        /// positions from the bottom-left corner rather than note positions.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "default-x" })]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive x is right and negative x is left.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "default-y" })]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive y is up and negative y is down.")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "halign" })]
        [ApiDocs("Indicates horizontal alignment to the left, center, or right of the image. Default is implementation-dependent.")]
        public string Halign { get; set; }

        /// <summary>
        /// Height and Width are separate nullable values; the choice between scaling on one axis or
        /// both is left to whoever reads them, for example Height 50 with Width null means
        /// proportional scaling.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "height" })]
        [ApiDocs("Used to size and scale an image. The image should be scaled independently in X and Y if both height and width are specified. If only height is specified, the image should be scaled proportionally to fit in the specified Y dimension.")]
        public decimal? Height { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "id" })]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "relative-x" })]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "relative-y" })]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Kept as a plain string with no check that it is a valid location or that the file
        /// exists.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "source" })]
        [ApiDocs("The URL for the image file.")]
        public string Source { get; set; }

        /// <summary>
        /// Free string, so formats beyond the typical ones are stored without complaint.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "type" })]
        [ApiDocs("The MIME type for the image file format. Typical choices include application/postscript, image/gif, image/jpeg, image/png, and image/tiff.")]
        public string Type { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "valign" })]
        [ApiDocs("Indicates vertical alignment to the top, middle, or bottom of the image. The default is implementation-dependent.")]
        public string Valign { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "width" })]
        [ApiDocs("Used to size and scale an image. The image should be scaled independently in X and Y if both height and width are specified. If only width is specified, the image should be scaled proportionally to fit in the specified X dimension.")]
        public decimal? Width { get; set; }
    }

    /// <summary>
    /// Shares most text-formatting attributes with a credit's words, but its content is a single
    /// symbol name held in Value.
    /// </summary>
    public class CreditSymbol : MXml
    {
        /// <summary>
        /// Raw text content with no validation of the name.
        /// </summary>
        [MusicXmlContent(new string[] { "#text" })]
        public string Value { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "color" })]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "default-x" })]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive x is right and negative x is left.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "default-y" })]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive y is up and negative y is down.")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// Free string for the direction value; no default is filled in when the attribute is
        /// absent.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "dir" })]
        [ApiDocs("The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.")]
        public string Dir { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "enclosure" })]
        [ApiDocs("Formatting of an enclosure around text or symbols.")]
        public string Enclosure { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-family" })]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-size" })]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-style" })]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "font-weight" })]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "halign" })]
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "id" })]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Stored separately from Halign, so both can be set at once with different values and
        /// neither is derived from the other here.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "justify" })]
        [ApiDocs("Indicates left, center, or right justification. The default value varies for different elements. For elements where the justify attribute is present but the halign attribute is not, the justify attribute indicates horizontal alignment as well as justification.")]
        public string Justify { get; set; }

        /// <summary>
        /// A string because the value is either a keyword or a signed number, for example "-0.1" to
        /// tighten spacing; no parsing happens here.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "letter-spacing" })]
        [ApiDocs("Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.")]
        public string LetterSpacing { get; set; }

        /// <summary>
        /// Also a string for the same keyword-or-number reason as LetterSpacing.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "line-height" })]
        [ApiDocs("Specifies text leading. Values are either normal or a number representing the percentage of the current font height to use for leading. It is normal if not specified. The exact normal value is implementation-dependent, but values between 100 and 120 are recommended.")]
        public string LineHeight { get; set; }

        /// <summary>
        /// Counts of lines, so unsigned; null means no count given, which differs from an explicit
        /// 0.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "line-through" })]
        [ApiDocs("Number of lines to use when striking through text.")]
        public uint? LineThrough { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "overline" })]
        [ApiDocs("Number of lines to use when overlining text.")]
        public uint? Overline { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "relative-x" })]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "relative-y" })]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Signed decimal in degrees, for example 90 turns clockwise and -90 counter-clockwise;
        /// null means no rotation was stated.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "rotation" })]
        [ApiDocs("Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.")]
        public decimal? Rotation { get; set; }

        /// <summary>
        /// Same unsigned count pattern as LineThrough and Overline.
        /// </summary>
        [MusicXmlAttributeAttribute(new string[] { "underline" })]
        [ApiDocs("Number of lines to use when underlining text.")]
        public uint? Underline { get; set; }

        [MusicXmlAttributeAttribute(new string[] { "valign" })]
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }
    }

    /// <summary>
    /// Wraps a single string per entry; Credit keeps these in a list, so a credit can carry several
    /// types.
    /// </summary>
    public class CreditType : MXml
    {
        [MusicXmlContent(new string[] { "#text" })]
        public string Value { get; set; }
    }
}
