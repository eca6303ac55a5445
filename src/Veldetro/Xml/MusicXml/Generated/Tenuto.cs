/*
 * Models a tenuto element, which has no content. Each of its attributes binds to one property, and
 * every property stays null when its attribute is absent. Positions use nullable decimals, while
 * font and placement values are unchecked strings.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Tenuto : MXml
    {
        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        /// <summary>
        /// Null means the attribute was absent. A decimal keeps a fractional value such as 3.5
        /// exactly.
        /// </summary>
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Same rule as DefaultX; because positive y is up, -20 places the mark below the top staff
        /// line.
        /// </summary>
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string because it may hold a CSS keyword or a numeric point size.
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
        /// Any string is accepted; this class does not enforce above or below.
        /// </summary>
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        /// <summary>
        /// Added to the default or DefaultX position; null is distinct from an explicit 0.
        /// </summary>
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// The vertical counterpart of RelativeX, with the same null rule.
        /// </summary>
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

    }
}
