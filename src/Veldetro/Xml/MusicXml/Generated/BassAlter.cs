/*
 * Models the alteration part of a bass note in a harmony, as a decimal content value plus colour,
 * font, position, location and print-object attributes. Bass holds it in its BassAlter property,
 * next to BassStep and BassSeparator. Every attribute is either nullable or a string, so absent
 * ones stay null. Only Value has a non-null default.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    // Represents alteration for a single pitch.
    public class BassAlter : MXml
    {
        /// <summary>
        /// Value is a plain decimal, so an unset value reads as 0, and fractions such as 0.5 fit
        /// without rounding.
        /// </summary>
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        /// <summary>
        /// DefaultX and DefaultY set the base point, and RelativeX and RelativeY shift from it, so
        /// both pairs may be present together.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }
        /// <summary>
        /// This is kept as a string because the size may be a keyword or a number.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }
        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }
        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }
        /// <summary>
        /// Location is free text. A null value means the right-hand default, which nothing in this
        /// class supplies.
        /// </summary>
        [MusicXmlAttribute("location")]
        [ApiDocs("Indicates whether the alteration should appear to the left or the right of the step. It is right if not specified.")]
        public string Location { get; set; }
        /// <summary>
        /// This is nullable so an absent attribute stays distinct from an explicit false. A reader
        /// that treats null as false would hide objects meant to print.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject { get; set; }
        /// <summary>
        /// These offsets are nullable, so null means no shift rather than a shift of 0.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
    }
}
