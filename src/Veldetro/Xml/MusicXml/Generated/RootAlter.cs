/*
 * Holds a root alteration: a decimal Value taken from the element text, plus optional formatting
 * attributes for position, font, color, location and visibility. Value is a non-nullable decimal,
 * so it reads 0 until set, and fractional alterations such as -0.5 fit exactly. Attributes stay
 * null when absent, and the documented defaults (location right, print-object yes) are not filled
 * in here.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class RootAlter : MXml
    {

        #region ATTRIBUTES
        /// <summary>
        /// Stored as text with no check.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color
        {
            get;
            set;
        }

        /// <summary>
        /// Null means unset, while 0 is a real position at the origin.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same nullable decimal form as DefaultX.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY
        {
            get;
            set;
        }

        /// <summary>
        /// The whole comma-separated list stays one string.
        /// </summary>
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily
        {
            get;
            set;
        }

        /// <summary>
        /// A string, so that either a keyword or a point number fits.
        /// </summary>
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
        /// A string, so values other than left or right are kept. Null is not replaced with right.
        /// </summary>
        [MusicXmlAttribute("location")]
        [ApiDocs("Indicates whether the alteration should appear to the left or the right of the step. It is right if not specified.")]
        public string Location
        {
            get;
            set;
        }

        /// <summary>
        /// bool? gives true, false or unset; unset is not turned into true here.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject
        {
            get;
            set;
        }

        /// <summary>
        /// Stored apart from DefaultX. For example, DefaultX 3 and RelativeX -1 stay as two values
        /// rather than a combined 2.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX
        {
            get;
            set;
        }

        /// <summary>
        /// The vertical counterpart of RelativeX, likewise not combined with DefaultY.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY
        {
            get;
            set;
        }
        #endregion


        #region CONTENT
        /// <summary>
        /// Marked #text, so it holds the element's text content as a number. For example, it can be
        /// 1 or -1, and it reads 0 both when set to zero and when never assigned.
        /// </summary>
        [MusicXmlContent("#text")]
        public decimal Value
        {
            get;
            set;
        }
        #endregion

    }
}
