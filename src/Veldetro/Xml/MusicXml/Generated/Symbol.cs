/*
 * Models a symbol element: its text content goes to Value, and each XML attribute is bound by name
 * to one property. An attribute absent from the input leaves its property null, because every
 * attribute property here is a reference type or a nullable value type. Positions and rotation use
 * decimal?, and line counts use uint?. Keyword and mixed-value attributes such as font-size or
 * letter-spacing stay strings, so any text is accepted and checking it is left to whoever reads
 * the object. The class also implements IScoreFontXml and IScoreSpanXml, so code typed against
 * either interface can reach it.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Symbol : MXml, IScoreFontXml, IScoreSpanXml
    {
        /// <summary>
        /// The element's text content is bound under the "#text" node name and kept as a string,
        /// with no check on what it contains.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Stored exactly as given; this property checks no colour format.
        /// </summary>
        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        /// <summary>
        /// Null means the attribute was absent. A decimal keeps fractional values exactly, so 12.5
        /// stays 12.5 rather than a binary approximation.
        /// </summary>
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Same null-when-absent rule as DefaultX. Because positive y is up, a value such as -30
        /// places the symbol below the top staff line.
        /// </summary>
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// Kept as raw text, so the property itself accepts strings outside the direction keywords.
        /// </summary>
        [ApiDocs("The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.")]
        [MusicXmlAttribute("dir")]
        public string Dir { get; set; }

        /// <summary>
        /// Any string is accepted; this class does not enforce which enclosure shapes are valid.
        /// </summary>
        [ApiDocs("Formatting of an enclosure around text or symbols.")]
        [MusicXmlAttribute("enclosure")]
        public string Enclosure { get; set; }

        /// <summary>
        /// Stored as one string with its commas included; splitting it into separate font names is
        /// left to the reader.
        /// </summary>
        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string rather than a number, because the value may be either a CSS size keyword or a
        /// point size such as 10.5.
        /// </summary>
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        /// <summary>
        /// Kept as a string, so casing and unexpected values pass through unchanged.
        /// </summary>
        [ApiDocs("Normal or italic style.")]
        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        /// <summary>
        /// Kept as a string like FontStyle; no keyword check happens here.
        /// </summary>
        [ApiDocs("Normal or bold weight.")]
        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        /// <summary>
        /// When this is null, a caller that needs the effective alignment must read Justify itself,
        /// because no fallback is computed in this class.
        /// </summary>
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        [MusicXmlAttribute("halign")]
        public string Halign { get; set; }

        /// <summary>
        /// This property does not check that the ID is unique in the document.
        /// </summary>
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Unchecked string; Halign falls back to this value when Halign is null.
        /// </summary>
        [ApiDocs("Indicates left, center, or right justification. The default value varies for different elements. For elements where the justify attribute is present but the halign attribute is not, the justify attribute indicates horizontal alignment as well as justification.")]
        [MusicXmlAttribute("justify")]
        public string Justify { get; set; }

        /// <summary>
        /// A string because it holds either the keyword normal or an em count such as -0.05; null
        /// means the attribute was absent.
        /// </summary>
        [ApiDocs("Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.")]
        [MusicXmlAttribute("letter-spacing")]
        public string LetterSpacing { get; set; }

        /// <summary>
        /// Uses the same keyword-or-number form as LetterSpacing, for example normal or 110, so it
        /// cannot be a numeric type.
        /// </summary>
        [ApiDocs("Specifies text leading. Values are either normal or a number representing the percentage of the current font height to use for leading. It is normal if not specified. The exact normal value is implementation-dependent, but values between 100 and 120 are recommended.")]
        [MusicXmlAttribute("line-height")]
        public string LineHeight { get; set; }

        /// <summary>
        /// uint? keeps the count non-negative. Null means the attribute was absent, which is
        /// distinct from an explicit 0.
        /// </summary>
        [ApiDocs("Number of lines to use when striking through text.")]
        [MusicXmlAttribute("line-through")]
        public uint? LineThrough { get; set; }

        /// <summary>
        /// Same rules as LineThrough: a non-negative count, or null when absent.
        /// </summary>
        [ApiDocs("Number of lines to use when overlining text.")]
        [MusicXmlAttribute("overline")]
        public uint? Overline { get; set; }

        /// <summary>
        /// Applied on top of the default or DefaultX position. Null and 0 are different states:
        /// only null means the attribute was missing.
        /// </summary>
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// The vertical counterpart of RelativeX; a value such as -5 moves the symbol down from its
        /// default position.
        /// </summary>
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// A value such as 90 rotates clockwise and -90 counter-clockwise; null means the attribute
        /// was absent.
        /// </summary>
        [ApiDocs("Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.")]
        [MusicXmlAttribute("rotation")]
        public decimal? Rotation { get; set; }

        /// <summary>
        /// A non-negative count like LineThrough, and null when the attribute is absent.
        /// </summary>
        [ApiDocs("Number of lines to use when underlining text.")]
        [MusicXmlAttribute("underline")]
        public uint? Underline { get; set; }

        /// <summary>
        /// Kept as a string; nothing here restricts it to the four alignment keywords.
        /// </summary>
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        [MusicXmlAttribute("valign")]
        public string Valign { get; set; }

    }
}
