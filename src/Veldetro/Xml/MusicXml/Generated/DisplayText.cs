/*
 * Holds one run of display text with its own position, font, alignment, decoration, direction and
 * language attributes. Every attribute is nullable or a reference, so null marks it absent. Values
 * that may be a keyword or a number stay strings, while line counts use uint? and rotation uses
 * decimal?. None of the defaults named in the docs, such as ltr or normal, are applied here.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
public class DisplayText : MXml {
    /// <summary>
    /// The text itself, null when unset; leading or trailing spaces are kept as stored whatever
    /// XmlSpace says.
    /// </summary>
    [MusicXmlContent(new string[]{@"#text"})]
    public string Value { get; set; }

    /// <summary>
    /// Which origin applies depends on the parent element, which this object does not know, so the
    /// caller must read the value in that context.
    /// </summary>
    [MusicXmlAttribute(new string[] {"default-x"})]
    [ApiDocs(@"Changes the computation of the default horizontal position. If the parent is a &lt;notehead-text&gt; element, the origin is changed relative to the left-hand side of the note or the musical position within the bar. Otherwise, the origin is changed relative to the start of the first measure on the system, and these values are used when the current measure or a succeeding measure starts a new system. Positive x is right and negative x is left.")]
    public decimal? DefaultX { get; set; }

    [MusicXmlAttribute(new string[] {"default-y"})]
    [ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.")]
    public decimal? DefaultY { get; set; }

    /// <summary>
    /// The offset adds to the default position: with DefaultX 10 and RelativeX -2.5 the text ends
    /// at 7.5, but that sum is not computed in this class.
    /// </summary>
    [MusicXmlAttribute(new string[] {"relative-x"})]
    [ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.")]
    public decimal? RelativeX { get; set; }

    [MusicXmlAttribute(new string[] {"relative-y"})]
    [ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down.")]
    public decimal? RelativeY { get; set; }

    [MusicXmlAttribute(new string[] {"font-family"})]
    [ApiDocs(@"A comma-separated list of font names.")]
    public string FontFamily { get; set; }

    [MusicXmlAttribute(new string[] {"font-style"})]
    [ApiDocs(@"Normal or italic style.")]
    public string FontStyle { get; set; }

    /// <summary>
    /// A string because it may be a CSS keyword or a point number; nothing converts it.
    /// </summary>
    [MusicXmlAttribute(new string[] {"font-size"})]
    [ApiDocs(@"One of the CSS sizes or a numeric point size.")]
    public string FontSize { get; set; }

    [MusicXmlAttribute(new string[] {"font-weight"})]
    [ApiDocs(@"Normal or bold weight.")]
    public string FontWeight { get; set; }

    [MusicXmlAttribute(new string[] {"color"})]
    [ApiDocs(@"Indicates the color of an element.")]
    public string Color { get; set; }

    /// <summary>
    /// Justify and Halign are independent properties, and when Halign is null the fallback to
    /// Justify described in its docs is not applied by this class.
    /// </summary>
    [MusicXmlAttribute(new string[] {"justify"})]
    [ApiDocs(@"Indicates left, center, or right justification. The default value varies for different elements. For elements where the justify attribute is present but the halign attribute is not, the justify attribute indicates horizontal alignment as well as justification.")]
    public string Justify { get; set; }

    [MusicXmlAttribute(new string[] {"halign"})]
    [ApiDocs(@"In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
    public string Halign { get; set; }

    [MusicXmlAttribute(new string[] {"valign"})]
    [ApiDocs(@"Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
    public string Valign { get; set; }

    /// <summary>
    /// Signed so both turn directions fit: 90 is a quarter turn clockwise and -90 a quarter turn
    /// counter-clockwise.
    /// </summary>
    [MusicXmlAttribute(new string[] {"rotation"})]
    [ApiDocs(@"Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.")]
    public decimal? Rotation { get; set; }

    /// <summary>
    /// Kept as a string because it holds either the keyword normal or a signed em count such as
    /// -0.05.
    /// </summary>
    [MusicXmlAttribute(new string[] {"letter-spacing"})]
    [ApiDocs(@"Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.")]
    public string LetterSpacing { get; set; }

    /// <summary>
    /// Same keyword-or-number shape as LetterSpacing, with a percentage such as 110 in place of
    /// ems.
    /// </summary>
    [MusicXmlAttribute(new string[] {"line-height"})]
    [ApiDocs(@"Specifies text leading. Values are either normal or a number representing the percentage of the current font height to use for leading. It is normal if not specified. The exact normal value is implementation-dependent, but values between 100 and 120 are recommended.")]
    public string LineHeight { get; set; }

    /// <summary>
    /// uint? rules out negative line counts; null means absent, while 0 explicitly asks for no
    /// lines.
    /// </summary>
    [MusicXmlAttribute(new string[] {"overline"})]
    [ApiDocs(@"Number of lines to use when overlining text.")]
    public uint? Overline { get; set; }

    /// <summary>
    /// Same counting rules as Overline.
    /// </summary>
    [MusicXmlAttribute(new string[] {"line-through"})]
    [ApiDocs(@"Number of lines to use when striking through text.")]
    public uint? LineThrough { get; set; }

    [MusicXmlAttribute(new string[] {"underline"})]
    [ApiDocs(@"Number of lines to use when underlining text.")]
    public uint? Underline { get; set; }

    /// <summary>
    /// Holds a direction keyword such as ltr or lro unchecked; null means absent, not ltr.
    /// </summary>
    [MusicXmlAttribute(new string[] {"dir"})]
    [ApiDocs(@"The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.")]
    public string Dir { get; set; }

    /// <summary>
    /// A free string, so any enclosure name is accepted.
    /// </summary>
    [MusicXmlAttribute(new string[] {"enclosure"})]
    [ApiDocs(@"Formatting of an enclosure around text or symbols.")]
    public string Enclosure { get; set; }

    [MusicXmlAttribute(new string[] {"xml:lang"})]
    [ApiDocs(@"Specifies the language used in the element content. It is Italian ('it') if not specified.")]
    public string XmlLang { get; set; }

    /// <summary>
    /// Uses the reserved xml prefix like XmlLang, and this class does not alter Value's spaces
    /// based on it.
    /// </summary>
    [MusicXmlAttribute(new string[] {"xml:space"})]
    [ApiDocs(@"Indicates whether white space should be preserved by applications.")]
    public string XmlSpace { get; set; }

}
}
