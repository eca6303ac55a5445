/*
 * Describes a staff-division symbol: a type string plus colour, font, alignment, id and position
 * attributes, all mapped by attribute to MusicXML names. Nothing is validated or defaulted here.
 * Strings stay null and nullable numbers stay empty when absent, leaving any defaults to the code
 * that consumes the object.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class StaffDivide : MXml
    {
        /// <summary>
        /// Free text; symbol names are not checked against a fixed set here.
        /// </summary>
        [ApiDocs("Specifies the type of staff division symbol."), MusicXmlAttribute("type")]
        public string Type { get; set; }

        [ApiDocs("Indicates the color of an element."), MusicXmlAttribute("color")]
        public string Color { get; set; }

        /// <summary>
        /// Unlike the articulation classes, the horizontal origin here is the start of the measure,
        /// so DefaultX 0 sits at the left barline or the system start.
        /// </summary>
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy."), MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Up is positive from the top staff line, so -20 places the symbol below that line.
        /// </summary>
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy."), MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [ApiDocs("A comma-separated list of font names."), MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string so that it can hold a CSS size keyword or a point number.
        /// </summary>
        [ApiDocs("One of the CSS sizes or a numeric point size."), MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [ApiDocs("Normal or italic style."), MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [ApiDocs("Normal or bold weight."), MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        /// <summary>
        /// This class has no justify property, so when Halign is null the alignment falls to the
        /// rendering program's choice.
        /// </summary>
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent."), MusicXmlAttribute("halign")]
        public string Halign { get; set; }

        /// <summary>
        /// Uniqueness is not enforced here.
        /// </summary>
        [ApiDocs("Specifies an ID that is unique to the entire document."), MusicXmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Added to the default or DefaultX position. Example: DefaultX 30 with RelativeX 5 gives
        /// 35 from the start of the measure.
        /// </summary>
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present."), MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Example: DefaultY -10 with RelativeY 2 gives -8.
        /// </summary>
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present."), MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Any string is accepted, and null leaves vertical alignment to the program.
        /// </summary>
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent."), MusicXmlAttribute("valign")]
        public string Valign { get; set; }

    }
}
