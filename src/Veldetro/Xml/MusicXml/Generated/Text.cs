/*
 * Models a text element: Value holds its content, and each formatting attribute maps to one
 * property that is null when absent. Line counts are uint?, so negatives cannot be stored;
 * rotation is decimal?, and keyword or mixed values stay strings. It implements IScoreFontXml and
 * IScoreSpanXml, so code typed against those interfaces can reach it. Unlike Symbol, it has no
 * position or alignment attributes, but it adds XmlLang.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Text : MXml, IScoreFontXml, IScoreSpanXml
    {
        /// <summary>
        /// Content is bound under the "#text" node name and kept as an unchecked string.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        [ApiDocs("The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.")]
        [MusicXmlAttribute("dir")]
        public string Dir { get; set; }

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
        /// Holds either the keyword normal or an em count such as 0.1, so it stays a string.
        /// </summary>
        [ApiDocs("Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.")]
        [MusicXmlAttribute("letter-spacing")]
        public string LetterSpacing { get; set; }

        /// <summary>
        /// uint? keeps the count non-negative; null means absent, which differs from 0.
        /// </summary>
        [ApiDocs("Number of lines to use when striking through text.")]
        [MusicXmlAttribute("line-through")]
        public uint? LineThrough { get; set; }

        [ApiDocs("Number of lines to use when overlining text.")]
        [MusicXmlAttribute("overline")]
        public uint? Overline { get; set; }

        [ApiDocs("Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.")]
        [MusicXmlAttribute("rotation")]
        public decimal? Rotation { get; set; }

        [ApiDocs("Number of lines to use when underlining text.")]
        [MusicXmlAttribute("underline")]
        public uint? Underline { get; set; }

        /// <summary>
        /// Bound to xml:lang, which uses the reserved xml namespace prefix rather than a plain
        /// attribute name; null when absent.
        /// </summary>
        [ApiDocs("Specifies the language used in the element content.")]
        [MusicXmlAttribute("xml:lang")]
        public string XmlLang { get; set; }

    }
}
