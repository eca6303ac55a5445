/*
 * Models the MusicXML accidental element. The accidental's symbol name is the element's text and
 * lands in Value, while the remaining members map XML attributes by the names given in
 * MusicXmlAttribute. Yes/no attributes become nullable bools and position attributes nullable
 * decimals, so an attribute absent from the XML stays distinct from an explicit no or zero. The
 * font, size and glyph attributes stay as strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    /// <summary>
    /// Unlike Accent, this type carries element content as well as attributes, and binds that
    /// content through MusicXmlContent rather than MusicXmlAttribute.
    /// </summary>
    public class Accidental : MXml
    {
        /// <summary>
        /// Bound to "#text", so it receives the element's character data rather than an attribute
        /// value; it is the only member here that uses MusicXmlContent.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Nullable so that null keeps the not-specified case apart from an explicit false.
        /// </summary>
        [MusicXmlAttribute("bracket")]
        [ApiDocs("Specifies whether or not brackets are put around a symbol for an editorial indication. If not specified, it is left to application defaults.")]
        public bool? Bracket { get; set; }

        /// <summary>
        /// MusicXML treats absence as no, yet null and false are stored separately here, so code
        /// that needs the effective value must read null as false; Editorial follows the same rule.
        /// </summary>
        [MusicXmlAttribute("cautionary")]
        [ApiDocs("If yes, indicates that this is a cautionary accidental. The value is no if not present.")]
        public bool? Cautionary { get; set; }

        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("editorial")]
        [ApiDocs("If yes, indicates that this is an editorial accidental. The value is no if not present.")]
        public bool? Editorial { get; set; }

        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        [MusicXmlAttribute("parentheses")]
        [ApiDocs("Specifies whether or not parentheses are put around a symbol for an editorial indication. If not specified, it is left to application defaults.")]
        public bool? Parentheses { get; set; }

        /// <summary>
        /// Relative offsets are independent of DefaultX and DefaultY, so both kinds can be set on
        /// one accidental, and each stays null when absent.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("size")]
        [ApiDocs("Specifies the symbol size to use for an editorial indication. If not specified, it is left to application defaults.")]
        public string Size { get; set; }

        /// <summary>
        /// Kept as a free string; this class enforces no link between it and Value.
        /// </summary>
        [MusicXmlAttribute("smufl")]
        [ApiDocs("References a specific Standard Music Font Layout (SMuFL) accidental glyph. This is used both with the other accidental value and for disambiguating cases where a single MusicXML accidental value could be represented by multiple SMuFL glyphs.")]
        public string Smufl { get; set; }

    }
}
