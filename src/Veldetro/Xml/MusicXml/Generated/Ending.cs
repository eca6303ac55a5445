/*
 * Models an ending bracket: its text label plus attributes saying which passes it applies to,
 * whether it starts or stops, and how it is drawn and positioned. Number and Type are kept as raw
 * strings, so a value like 1,2 is stored whole and never split into separate passes here. Numeric
 * positions and lengths are nullable decimals and PrintObject is a nullable bool, so every absent
 * attribute reads as null.
 */
using System;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Ending : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        /// <summary>
        /// For number="1,2" this holds the string 1,2 unchanged; callers wanting the list of passes
        /// split it on commas themselves.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Indicates which times the ending is played, similar to the time-only attribute used by other elements. While this often represents the numeric values for what is under the ending line, it can also indicate whether an ending is played during a larger dal segno or da capo repeat. Single endings such as '1' or comma-separated multiple endings such as '1,2' may be used.")]
        public string Number { get; set; }
        /// <summary>
        /// Accepts any string; the start, stop and discontinue values from the description aren't
        /// enforced, and pairing a start with its stop across measures is left to the caller.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Typically, the start type is associated with the left barline of the first measure in an ending. The stop and discontinue types are associated with the right barline of the last measure in an ending. Stop is used when the ending mark concludes with a downward jog, as is typical for first endings. Discontinue is used when there is no downward jog, as is typical for second endings that do not conclude a piece.")]
        public string Type { get; set; }
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        /// <summary>
        /// Null when end-length is absent, which stays distinct from a jog of length 0.
        /// </summary>
        [MusicXmlAttribute("end-length")]
        [ApiDocs("Specifies the length of the ending jog.")]
        public decimal? EndLength { get; set; }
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
        /// <summary>
        /// Null when the attribute is absent; the described default of yes is not applied by this
        /// property, so readers wanting that default treat null as yes.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject { get; set; }
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        /// <summary>
        /// Named System, so inside this class a bare System.Something resolves to this property
        /// first; code added here needs global::System to reach the namespace.
        /// </summary>
        [MusicXmlAttribute("system")]
        [ApiDocs("Distinguishes elements that are associated with a system rather than the particular part where the element appears.")]
        public string System { get; set; }
        /// <summary>
        /// TextX and TextY are offsets from the start of the ending line, not from the note or bar
        /// origin used by DefaultX and DefaultY; a TextX of 10 puts the text 10 units right of
        /// where the line begins.
        /// </summary>
        [MusicXmlAttribute("text-x")]
        [ApiDocs("An offset that specifies where the start of the ending text appears, relative to the start of the ending line.")]
        public decimal? TextX { get; set; }
        [MusicXmlAttribute("text-y")]
        [ApiDocs("An offset that specifies where the baseline of ending text appears, relative to the start of the ending line.")]
        public decimal? TextY { get; set; }
    }
}
