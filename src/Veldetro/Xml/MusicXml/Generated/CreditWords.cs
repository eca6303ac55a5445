/*
 * Holds one credit-words element of a MusicXML score as a plain property bag: the text goes in
 * Value, and each formatting or placement attribute has its own property tagged with its MusicXML
 * name. The class has no logic of its own, so the tag strings, not the property names, tie each
 * property to the XML. Unset string properties stay null, and the numeric ones are nullable, so an
 * absent attribute can be told apart from an explicit zero.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// Derives from MXml and adds only data, so anything shared across elements comes from the base
    /// class rather than from here.
    /// </summary>
    public class CreditWords : MXml
    {
        /// <summary>
        /// "#text" is the usual XML name for an element's text node, so Value carries the credit
        /// text itself rather than an attribute value.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Kept as decimal? so fractional positions survive and an omitted attribute stays null
        /// instead of reading as 0. For example, default-x="-12.5" holds -12.5, while no attribute
        /// at all holds null.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive x is right and negative x is left.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive y is up and negative y is down.")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// Dir holds the raw direction token as a string, so nothing here limits it to the values
        /// the ApiDocs text lists, and a misspelled value is stored exactly as given.
        /// </summary>
        [MusicXmlAttribute("dir")]
        [IZ.Core.Data.Attributes.ApiDocs("The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.")]
        public string Dir { get; set; }

        [MusicXmlAttribute("enclosure")]
        [IZ.Core.Data.Attributes.ApiDocs("Formatting of an enclosure around text or symbols.")]
        public string Enclosure { get; set; }

        [MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        /// <summary>
        /// FontSize is a string rather than a number because it may hold either a CSS size word or
        /// a point size such as 10.5, so callers must parse it themselves.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        /// <summary>
        /// Halign and Justify are separate nullable strings. When only Justify is set, Halign stays
        /// null, because this class applies no fallback from one to the other.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [IZ.Core.Data.Attributes.ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }

        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        [MusicXmlAttribute("justify")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates left, center, or right justification. The default value varies for different elements. For elements where the justify attribute is present but the halign attribute is not, the justify attribute indicates horizontal alignment as well as justification.")]
        public string Justify { get; set; }

        /// <summary>
        /// LetterSpacing and LineHeight are strings because each accepts the word normal as well as
        /// a number, so no numeric parsing happens here.
        /// </summary>
        [MusicXmlAttribute("letter-spacing")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.")]
        public string LetterSpacing { get; set; }

        [MusicXmlAttribute("line-height")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies text leading. Values are either normal or a number representing the percentage of the current font height to use for leading. It is normal if not specified. The exact normal value is implementation-dependent, but values between 100 and 120 are recommended.")]
        public string LineHeight { get; set; }

        /// <summary>
        /// The line counts use uint? so a count can never be negative. Null means the attribute was
        /// absent, while 0 is an explicit count of zero lines.
        /// </summary>
        [MusicXmlAttribute("line-through")]
        [IZ.Core.Data.Attributes.ApiDocs("Number of lines to use when striking through text.")]
        public uint? LineThrough { get; set; }

        [MusicXmlAttribute("overline")]
        [IZ.Core.Data.Attributes.ApiDocs("Number of lines to use when overlining text.")]
        public uint? Overline { get; set; }

        [MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Rotation is a signed decimal?, so both 90 and -90 fit, and fractional angles such as
        /// 22.5 are kept exactly.
        /// </summary>
        [MusicXmlAttribute("rotation")]
        [IZ.Core.Data.Attributes.ApiDocs("Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.")]
        public decimal? Rotation { get; set; }

        [MusicXmlAttribute("underline")]
        [IZ.Core.Data.Attributes.ApiDocs("Number of lines to use when underlining text.")]
        public uint? Underline { get; set; }

        [MusicXmlAttribute("valign")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }

        /// <summary>
        /// These two tags carry the xml: prefix of the reserved XML namespace, unlike every other
        /// tag in this class, which is unprefixed.
        /// </summary>
        [MusicXmlAttribute("xml:lang")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies the language used in the element content. It is Italian ('it') if not specified.")]
        public string XmlLang { get; set; }

        [MusicXmlAttribute("xml:space")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates whether white space should be preserved by applications.")]
        public string XmlSpace { get; set; }
    }
}
