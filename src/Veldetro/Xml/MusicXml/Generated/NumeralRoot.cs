/*
 * Holds a numeral root number together with optional display and placement attributes. The number
 * is an unsigned integer, while the display form lives separately in Text. Attributes stay null
 * when absent. This class checks no range and keeps no link between Value and Text.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class NumeralRoot : MXml
    {
        /// <summary>
        /// A uint, so negative values cannot be stored. Unset, it reads as 0, which is outside the
        /// usual scale-degree range, so 0 can signal a missing value.
        /// </summary>
        [MusicXmlContent("#text")]
        public uint Value { get; set; }

        [MusicXmlAttribute("color")]
		[ApiDocs("Indicates the color of an element.")]
        public string Color
        {
            get;
            set;
        }

        /// <summary>
        /// Measured from the note or musical position, the same origin as NumeralAlter.DefaultX.
        /// Null when absent.
        /// </summary>
        [MusicXmlAttribute("default-x")]
		[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX
        {
            get;
            set;
        }

        [MusicXmlAttribute("default-y")]
		[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-family")]
		[ApiDocs("A comma-separated list of font names.")]
        public string FontFamily
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-size")]
		[ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-style")]
		[ApiDocs("Normal or italic style.")]
        public string FontStyle
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-weight")]
		[ApiDocs("Normal or bold weight.")]
        public string FontWeight
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as given and never combined with DefaultX here.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
		[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX
        {
            get;
            set;
        }

        [MusicXmlAttribute("relative-y")]
		[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY
        {
            get;
            set;
        }

        /// <summary>
        /// Kept apart from Value: Value 5 with Text "V" and Value 5 with Text "5" are both stored
        /// as given, and nothing checks that the two agree. Null means no display form was
        /// specified.
        /// </summary>
        [MusicXmlAttribute("text")]
		[ApiDocs("Indicates how the numeral should appear in the score. A &lt;numeral-root&gt; value of 5 with a &lt;kind&gt; of major would have a text attribute of 'V' if displayed as a Roman numeral, and '5' if displayed as a Nashville number. The display is application-dependent if not specified.")]
        public string Text
        {
            get;
            set;
        }
    }
}
