/*
 * Models a MusicXML segno sign as a property bag on MXml with no child content. It covers color,
 * position, font and alignment attributes, an optional document-wide id, and a SMuFL glyph name.
 * Each property is nullable and tagged with its exact attribute name and a description, so an
 * attribute that was never set holds null.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class Segno : MXml
{
    [MusicXmlAttribute("color")]
    [ApiDocs("Indicates the color of an element." )]
    public string? Color { get; set; }

    /// <summary>
    /// Decimal keeps fractional tenths such as 12.5 exact, where a double could round them.
    /// </summary>
    [MusicXmlAttribute("default-x")]
    [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy." )]
    public decimal? DefaultX { get; set; }

    [MusicXmlAttribute("default-y")]
    [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy." )]
    public decimal? DefaultY { get; set; }

    [MusicXmlAttribute("font-family")]
    [ApiDocs("A comma-separated list of font names." )]
    public string? FontFamily { get; set; }

    /// <summary>
    /// A string, because the value may be a CSS size word or a point number such as 12. Callers
    /// that need a number must parse it themselves.
    /// </summary>
    [MusicXmlAttribute("font-size")]
    [ApiDocs("One of the CSS sizes or a numeric point size." )]
    public string? FontSize { get; set; }

    [MusicXmlAttribute("font-style")]
    [ApiDocs("Normal or italic style." )]
    public string? FontStyle { get; set; }

    [MusicXmlAttribute("font-weight")]
    [ApiDocs("Normal or bold weight." )]
    public string? FontWeight { get; set; }

    /// <summary>
    /// Halign and Valign are plain strings. Nothing here checks them against the MusicXML words
    /// left, center and right, or top, middle, bottom and baseline.
    /// </summary>
    [MusicXmlAttribute("halign")]
    [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent." )]
    public string? Halign { get; set; }

    /// <summary>
    /// Nothing in this class checks uniqueness. Keeping the id unique across the document is up to
    /// whatever builds the score.
    /// </summary>
    [MusicXmlAttribute("id")]
    [ApiDocs("Specifies an ID that is unique to the entire document." )]
    public string? Id { get; set; }

    /// <summary>
    /// Offsets add to the default position. For example, DefaultY of 20 with RelativeY of -4 gives
    /// 16, which is 4 units lower.
    /// </summary>
    [MusicXmlAttribute("relative-x")]
    [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present." )]
    public decimal? RelativeX { get; set; }

    [MusicXmlAttribute("relative-y")]
    [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present." )]
    public decimal? RelativeY { get; set; }

    /// <summary>
    /// Holds a SMuFL glyph name as text, such as segnoSerpent1, not a code point.
    /// </summary>
    [MusicXmlAttribute("smufl")]
    [ApiDocs("Specifies the exact glyph to be used for the segno sign." )]
    public string? Smufl { get; set; }

    [MusicXmlAttribute("valign")]
    [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent." )]
    public string? Valign { get; set; }
    public Segno(){}
}
