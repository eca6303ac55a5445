/*
 * Holds a degree-alter element: a numeric alteration as the text content, plus optional font and
 * position attributes. Unlike the attributes, Value is a non-nullable decimal, so an instance that
 * was never given a value reads as 0, the same as an explicit zero alteration. Horizontal
 * positions are measured from the note and vertical ones from the staff.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class DegreeAlter : MXml
    {
        /// <summary>
        /// Decimal keeps fractional alterations exact, so values such as -1, 1 or 0.5 are all
        /// representable without rounding.
        /// </summary>
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        [MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// DefaultX here counts from the note's left side or its position in the bar, not from the
        /// start of the measure as in Damp or Dashes.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// The font properties are unchecked strings, so for example a size of "large" or "9" is
        /// stored exactly as written.
        /// </summary>
        [MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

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
        /// PlusMinus is bool?, so an absent attribute (null) stays distinct from an explicit false,
        /// even though the docs give both the same meaning.
        /// </summary>
        [MusicXmlAttribute("plus-minus")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates if plus and minus symbols should be used instead of sharp and flat symbols to display the degree alteration. It is no if not specified.")]
        public bool? PlusMinus { get; set; }

        /// <summary>
        /// The relative offsets are stored apart from the default positions, so, for example, a
        /// default-y of 5 and a relative-y of -1 remain two separate values.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
    }
}
