/*
 * Holds a pedal direction: its type, whether lines and signs are drawn, an overlap number, an id,
 * and font and position attributes. It implements IScoreSpanXml as well as deriving from MXml, but
 * declares no extra members of its own for that interface. All flags are bool? and all numbers are
 * nullable, so the defaults the docs describe are not applied here; whoever reads the values has
 * to work them out.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Pedal : MXml, IScoreSpanXml {
        /// <summary>
        /// Type is a free string. Values named in the docs, such as start or sostenuto, are not
        /// checked here.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Distinguishes different types of pedal directions.")]
        public string Type { get; set; }
        /// <summary>
        /// Abbreviated is stored whatever Sign and Type hold, so the rule limiting when it takes
        /// effect is left to the reader.
        /// </summary>
        [MusicXmlAttribute("abbreviated")]
        [ApiDocs("Used only when the sign attribute is yes and the type is start or sostenuto; otherwise it is ignored. If yes, the short P and S signs are used. If no, the full Ped and Sost signs are used. It is no if not specified.")]
        public bool? Abbreviated { get; set; }
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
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
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        /// <summary>
        /// Line and Sign interact when Sign is null. If Line is false, Sign counts as true; if Line
        /// is true, Sign counts as false. If both are null, this object gives no answer.
        /// </summary>
        [MusicXmlAttribute("line")]
        [ApiDocs("If yes, then pedal lines are used.")]
        public bool? Line { get; set; }
        /// <summary>
        /// Number tells overlapping pedals apart; for example, two pedals open at once might carry
        /// Number 1 and Number 2. uint? keeps the value non-negative, and null means the attribute
        /// is absent.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Distinguishes multiple pedals when they overlap in MusicXML document order.")]
        public uint? Number { get; set; }
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        /// <summary>
        /// Sign being false makes the alignment attributes moot per the docs, yet they are still
        /// stored here.
        /// </summary>
        [MusicXmlAttribute("sign")]
        [ApiDocs("If yes, then Ped, Sost, and * signs are used. For compatibility with older versions, it is yes if not specified if the line attribute is no, and is no if not specified if the line attribute is yes. If no, the alignment attributes are ignored.")]
        public bool? Sign { get; set; }
    }
}
