/*
 * Holds the data of one rehearsal element as a plain MXml subclass. Each property carries a
 * MusicXmlAttribute or MusicXmlContent marker that names the XML attribute or content it
 * corresponds to, and attributes also carry ApiDocs text. The class has no logic of its own:
 * values are kept exactly as assigned, with no validation, no defaults and no checks between
 * related attributes such as halign and justify. Nullable value types let an absent numeric or
 * count attribute be told apart from zero, while text attributes are strings, where null plays the
 * same role.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// Adds no behaviour to MXml. Every member is an auto-property with a public setter, so any
    /// caller can change any value at any time.
    /// </summary>
    public class Rehearsal : MXml
    {

        #region ATTRIBUTES
        /// <summary>
        /// Kept as free text; nothing here checks that it is a valid color.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color
        {
            get;
            set;
        }

        /// <summary>
        /// decimal? keeps fractional values such as 12.5 exact and uses null for an unset position,
        /// which 0 could not signal because 0 is a real offset.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same nullable decimal scheme as DefaultX; for example, -40 is a position below
        /// the top staff line under the sign rule in its docs.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY
        {
            get;
            set;
        }

        /// <summary>
        /// The XML name is the short form dir. Values such as ltr or lro are stored as given, and a
        /// null value is not turned into the documented ltr default here.
        /// </summary>
        [MusicXmlAttribute("dir")]
        [ApiDocs("The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.")]
        public string Dir
        {
            get;
            set;
        }

        /// <summary>
        /// Free-form string; the class does not restrict it to any set of shapes.
        /// </summary>
        [MusicXmlAttribute("enclosure")]
        [ApiDocs("Formatting of an enclosure around text or symbols.")]
        public string Enclosure
        {
            get;
            set;
        }

        /// <summary>
        /// The whole comma-separated list is one string and is not split into separate names here.
        /// </summary>
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily
        {
            get;
            set;
        }

        /// <summary>
        /// A string rather than a number, so that both a CSS size keyword and a numeric point size
        /// such as 12 fit in the same property.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as text; any spelling other than normal or italic is kept unchanged.
        /// </summary>
        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as text, like FontStyle, with no check on the value.
        /// </summary>
        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight
        {
            get;
            set;
        }

        /// <summary>
        /// No fallback to Justify happens in this class. When Halign is null, applying the
        /// documented "same as justify" rule is left to whoever reads both values.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign
        {
            get;
            set;
        }

        /// <summary>
        /// Uniqueness is not checked here, so two objects may hold the same Id.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Read together with Halign; setting one does not change the other.
        /// </summary>
        [MusicXmlAttribute("justify")]
        [ApiDocs("Indicates left, center, or right justification. The default value varies for different elements. For elements where the justify attribute is present but the halign attribute is not, the justify attribute indicates horizontal alignment as well as justification.")]
        public string Justify
        {
            get;
            set;
        }

        /// <summary>
        /// A string because it takes either the word normal or a signed number of ems, such as -0.1
        /// to tighten spacing. A null value is not turned into normal.
        /// </summary>
        [MusicXmlAttribute("letter-spacing")]
        [ApiDocs("Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.")]
        public string LetterSpacing
        {
            get;
            set;
        }

        /// <summary>
        /// Holds normal or a percentage such as 110 as text, with no range check.
        /// </summary>
        [MusicXmlAttribute("line-height")]
        [ApiDocs("Specifies text leading. Values are either normal or a number representing the percentage of the current font height to use for leading. It is normal if not specified. The exact normal value is implementation-dependent, but values between 100 and 120 are recommended.")]
        public string LineHeight
        {
            get;
            set;
        }

        /// <summary>
        /// uint? rules out negative line counts by its type. Null means unset, while 0 is a real
        /// value meaning zero lines.
        /// </summary>
        [MusicXmlAttribute("line-through")]
        [ApiDocs("Number of lines to use when striking through text.")]
        public uint? LineThrough
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same unsigned nullable count as LineThrough.
        /// </summary>
        [MusicXmlAttribute("overline")]
        [ApiDocs("Number of lines to use when overlining text.")]
        public uint? Overline
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing here combines this value with DefaultX. For example, DefaultX 10 and RelativeX 5
        /// are stored as two values, and computing any effective position of 15 is left to the
        /// consumer.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX
        {
            get;
            set;
        }

        /// <summary>
        /// The vertical counterpart of RelativeX, also stored apart from DefaultY; a negative value
        /// means down.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY
        {
            get;
            set;
        }

        /// <summary>
        /// No range check or wrap-around is applied, so 370 stays 370 rather than becoming 10.
        /// </summary>
        [MusicXmlAttribute("rotation")]
        [ApiDocs("Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.")]
        public decimal? Rotation
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same unsigned nullable count as LineThrough and Overline.
        /// </summary>
        [MusicXmlAttribute("underline")]
        [ApiDocs("Number of lines to use when underlining text.")]
        public uint? Underline
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as text; the four documented alignments are not enforced.
        /// </summary>
        [MusicXmlAttribute("valign")]
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign
        {
            get;
            set;
        }

        /// <summary>
        /// Maps to the namespaced xml:lang attribute. A null value is not replaced with the
        /// documented default language.
        /// </summary>
        [MusicXmlAttribute("xml:lang")]
        [ApiDocs("Specifies the language used in the element content. It is Italian ('it') if not specified.")]
        public string XmlLang
        {
            get;
            set;
        }

        /// <summary>
        /// Maps to xml:space and is only stored, so this class neither trims nor preserves
        /// whitespace in Value.
        /// </summary>
        [MusicXmlAttribute("xml:space")]
        [ApiDocs("Indicates whether white space should be preserved by applications.")]
        public string XmlSpace
        {
            get;
            set;
        }
        #endregion


        #region CONTENT
        /// <summary>
        /// Marked with #text, so it corresponds to the element's own text content rather than to a
        /// child element; it is the only content member here.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value
        {
            get;
            set;
        }
        #endregion

    }
}
