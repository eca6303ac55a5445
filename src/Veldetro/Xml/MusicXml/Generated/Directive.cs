/*
 * Holds a directive element's text plus optional position, font, color and language attributes,
 * each kept as given with no parsing, defaults or range checks.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
public class Directive : MXml {
    /// <summary>
    /// The text content as one string, null when unset.
    /// </summary>
    [MusicXmlContent(new string[]{@"#text"})]
    public string Value { get; set; }

    /// <summary>
    /// Nullable so an absent attribute (null) stays distinct from an explicit 0, and decimal keeps
    /// values such as 12.5 exact.
    /// </summary>
    [MusicXmlAttribute(new string[] {"default-x"})]
    [ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultX { get; set; }

    [MusicXmlAttribute(new string[] {"default-y"})]
    [ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultY { get; set; }

    /// <summary>
    /// Holds only the offset; combining it with DefaultX or a computed position is not done in this
    /// class.
    /// </summary>
    [MusicXmlAttribute(new string[] {"relative-x"})]
    [ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
    public decimal? RelativeX { get; set; }

    [MusicXmlAttribute(new string[] {"relative-y"})]
    [ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
    public decimal? RelativeY { get; set; }

    /// <summary>
    /// Font values stay raw strings: a family list of comma-separated names is not split, and a
    /// size may be a keyword or a number, so no numeric type fits.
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
    /// Stored as given, with no format check.
    /// </summary>
    [MusicXmlAttribute(new string[] {"color"})]
    [ApiDocs(@"Indicates the color of an element.")]
    public string Color { get; set; }

    /// <summary>
    /// The name uses the reserved xml prefix. When unset the property is null, and the Italian
    /// default named in the docs is not filled in here.
    /// </summary>
    [MusicXmlAttribute(new string[] {"xml:lang"})]
    [ApiDocs(@"Specifies the language used in the element content. It is Italian ('it') if not specified.")]
    public string XmlLang { get; set; }

}
}
