/*
 * Holds a part-symbol element: its text value plus optional color, position and staff-range
 * attributes. The numeric attributes are nullable, so an absent attribute is null rather than 0.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class PartSymbol : MXml {
        /// <summary>
        /// The symbol text is kept as a raw string; no set of allowed values is checked here.
        /// </summary>
        [MusicXmlContent("#text")] public string Value { get; set; }
        /// <summary>
        /// uint? rules out negative staff numbers at the type level, and null stands for an absent
        /// attribute.
        /// </summary>
        [MusicXmlAttribute("bottom-staff")]
        [ApiDocs("Specifies the bottom staff of the symbol when it does not extend across the entire part.")]
        public uint? BottomStaff { get; set; }
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        /// <summary>
        /// The two staff bounds are independent properties with no cross-check between them. For
        /// example, a symbol over staves 1 and 2 of a part would carry TopStaff 1 and BottomStaff
        /// 2.
        /// </summary>
        [MusicXmlAttribute("top-staff")]
        [ApiDocs("Specifies the top staff of the symbol when it does not extend across the entire part.")]
        public uint? TopStaff { get; set; }
    }
}
