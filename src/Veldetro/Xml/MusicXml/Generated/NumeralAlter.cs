/*
 * Holds the alteration applied to a numeral root. It is a decimal value plus optional display and
 * placement attributes. Every attribute is nullable or a string, so an unset attribute stays null
 * and is never filled with a default in this class.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class NumeralAlter : MXml
    {
        /// <summary>
        /// Non-nullable, so an element with no value and an alteration of 0 both read as 0. A
        /// decimal keeps values such as -1 or 0.5 exactly.
        /// </summary>
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        [MusicXmlAttribute("color")]
		[ApiDocs("Indicates the color of an element.")]
        public string Color
        {
            get;
            set;
        }

        /// <summary>
        /// The origin here is the note or musical position, not the measure start used by
        /// Note.DefaultX, so values from the two classes cannot be compared directly.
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
        /// Plain string, not an enum: any text is stored. Null means the documented left default
        /// applies.
        /// </summary>
        [MusicXmlAttribute("location")]
		[ApiDocs("The location attribute indicates whether the alteration should appear to the left or the right of the &lt;numeral-root&gt;. It is left if not specified.")]
        public string Location
        {
            get;
            set;
        }

        /// <summary>
        /// Null keeps "not specified" apart from an explicit yes. An explicit false hides the
        /// alteration while Value still holds it, so code that computes pitch should read Value
        /// regardless of this flag.
        /// </summary>
        [MusicXmlAttribute("print-object")]
		[ApiDocs("Specifies whether or not to print an object. It is yes if not specified. It can be used to hide an alteration in cases such as when the MusicXML encoding of a 6 or 7 &lt;numeral-root&gt; in a minor key requires an alteration that is not displayed.")]
        public bool? PrintObject
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as given. This class never adds it to DefaultX; combining the two offsets is left
        /// to the caller.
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
    }
}
