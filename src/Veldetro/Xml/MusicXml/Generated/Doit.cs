/*
 * Holds a doit mark's line style, length, position, font, color and placement attributes; it has
 * no text content. Every property is nullable or a reference, so null means the attribute is
 * absent. No cross-property rule from the docs is enforced.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
public class Doit : MXml {
    /// <summary>
    /// A free string, so straight, curved or any other value is accepted unchecked.
    /// </summary>
    [MusicXmlAttribute(new string[] {"line-shape"})]
    [ApiDocs(@"Is the line straight or curved?")]
    public string LineShape { get; set; }

    [MusicXmlAttribute(new string[] {"line-type"})]
    [ApiDocs(@"Specifies if the line is solid, dashed, dotted, or wavy.")]
    public string LineType { get; set; }

    /// <summary>
    /// Can be set whatever LineType holds. The class does not clear or ignore it when the line is
    /// not dashed, so readers must check LineType first.
    /// </summary>
    [MusicXmlAttribute(new string[] {"dash-length"})]
    [ApiDocs(@"The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
    public decimal? DashLength { get; set; }

    /// <summary>
    /// Pairs with DashLength: a dash of 2 and a space of 1 give a repeating pattern 3 units long
    /// when LineType is dashed.
    /// </summary>
    [MusicXmlAttribute(new string[] {"space-length"})]
    [ApiDocs(@"The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
    public decimal? SpaceLength { get; set; }

    /// <summary>
    /// A string keyword, not a number, although it describes a length.
    /// </summary>
    [MusicXmlAttribute(new string[] {"line-length"})]
    [ApiDocs(@"Distinguishes between different line lengths for doit, falloff, plop, and scoop articulations.")]
    public string LineLength { get; set; }

    /// <summary>
    /// decimal? keeps an absent offset (null) apart from an explicit 0.
    /// </summary>
    [MusicXmlAttribute(new string[] {"default-x"})]
    [ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultX { get; set; }

    [MusicXmlAttribute(new string[] {"default-y"})]
    [ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultY { get; set; }

    /// <summary>
    /// Only the shift is stored: DefaultX 4 with RelativeX 1.5 lands at 5.5 once layout adds them,
    /// which this class does not do.
    /// </summary>
    [MusicXmlAttribute(new string[] {"relative-x"})]
    [ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
    public decimal? RelativeX { get; set; }

    [MusicXmlAttribute(new string[] {"relative-y"})]
    [ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
    public decimal? RelativeY { get; set; }

    /// <summary>
    /// Font attributes are raw strings, and a family list or a keyword size is not parsed.
    /// </summary>
    [MusicXmlAttribute(new string[] {"font-family"})]
    [ApiDocs(@"A comma-separated list of font names.")]
    public string FontFamily { get; set; }

    [MusicXmlAttribute(new string[] {"font-style"})]
    [ApiDocs(@"Normal or italic style.")]
    public string FontStyle { get; set; }

    [MusicXmlAttribute(new string[] {"font-size"})]
    [ApiDocs(@"One of the CSS sizes or a numeric point size.")]
    public string FontSize { get; set; }

    [MusicXmlAttribute(new string[] {"font-weight"})]
    [ApiDocs(@"Normal or bold weight.")]
    public string FontWeight { get; set; }

    /// <summary>
    /// Stored unchecked.
    /// </summary>
    [MusicXmlAttribute(new string[] {"color"})]
    [ApiDocs(@"Indicates the color of an element.")]
    public string Color { get; set; }

    /// <summary>
    /// A free string, usually above or below, though any other value is accepted.
    /// </summary>
    [MusicXmlAttribute(new string[] {"placement"})]
    [ApiDocs(@"Indicates whether something is above or below another element, such as a note or a notation.")]
    public string Placement { get; set; }

}
}
