/*
 * Stores the formatting of a right divider: position, font, alignment, color and print visibility,
 * all as optional attributes, with no text or child content. Every member is a public
 * auto-property, so an instance is just a set of values. Defaults named in the docs, such as
 * print-object being yes, are not applied when a property is null.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class RightDivider : MXml
    {

        #region ATTRIBUTES
        /// <summary>
        /// Free text; it is not parsed or checked.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color
        {
            get;
            set;
        }

        /// <summary>
        /// Null marks an unset position, while 0 is a real offset at the origin. Its origin differs
        /// from the same-named property on Rehearsal, so values cannot be copied between the two
        /// classes unchanged.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX
        {
            get;
            set;
        }

        /// <summary>
        /// decimal keeps fractional values such as 7.5 exact, and null means unset.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY
        {
            get;
            set;
        }

        /// <summary>
        /// A single string holds the whole list; it is not split into names.
        /// </summary>
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily
        {
            get;
            set;
        }

        /// <summary>
        /// A string, so that either a size keyword or a point number fits.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as given, without checking for normal or italic.
        /// </summary>
        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as given, without checking for normal or bold.
        /// </summary>
        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight
        {
            get;
            set;
        }

        /// <summary>
        /// This class has no justify property, so a null Halign has no sibling value here to fall
        /// back to.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign
        {
            get;
            set;
        }

        /// <summary>
        /// Has three states: true, false or null. Null is not converted to the documented yes
        /// default, so a reader that treats null as false would invert that default.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject
        {
            get;
            set;
        }

        /// <summary>
        /// Kept apart from DefaultX. For example, DefaultX -5 with RelativeX 2 stays as two values,
        /// and nothing here sums them to -3.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX
        {
            get;
            set;
        }

        /// <summary>
        /// The vertical counterpart of RelativeX; nothing here combines it with DefaultY.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY
        {
            get;
            set;
        }

        /// <summary>
        /// Text only; the four documented positions are not enforced.
        /// </summary>
        [MusicXmlAttribute("valign")]
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign
        {
            get;
            set;
        }
        #endregion

    }
}
