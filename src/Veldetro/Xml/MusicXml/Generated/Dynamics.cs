/*
 * Represents a dynamics marking as formatting and positioning attributes plus an ordered list of
 * child elements, each one of the 27 marking tags named on Children. Unlike the other classes
 * alongside it, it also implements IScoreSpanXml. Attribute values are strings, nullable decimals
 * or nullable unsigned counts, so a missing attribute reads as null rather than as a default.
 * Children are held as the MXml base type, so code reading them must check each item's concrete
 * type to tell one marking from another.
 */
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Dynamics : MXml, IScoreSpanXml
    {
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        [MusicXmlAttribute("enclosure")]
        [ApiDocs("Formatting of an enclosure around text or symbols.")]
        public string Enclosure { get; set; }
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
        /// Stored as given; when it is null, nothing here copies a justify value into it, and this
        /// class has no justify property to copy from.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }
        /// <summary>
        /// Nothing in this class enforces the document-wide uniqueness its description calls for.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        /// <summary>
        /// Line counts use uint?, so negative counts can't be stored and null means the attribute
        /// is absent; the same applies to Overline and Underline.
        /// </summary>
        [MusicXmlAttribute("line-through")]
        [ApiDocs("Number of lines to use when striking through text.")]
        public uint? LineThrough { get; set; }
        [MusicXmlAttribute("overline")]
        [ApiDocs("Number of lines to use when overlining text.")]
        public uint? Overline { get; set; }
        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        [MusicXmlAttribute("underline")]
        [ApiDocs("Number of lines to use when underlining text.")]
        public uint? Underline { get; set; }
        [MusicXmlAttribute("valign")]
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }
        /// <summary>
        /// Starts as an empty list, so items can be added to a new instance without a null check.
        /// List order is kept, so several markings can sit in one element in sequence, for example
        /// sf followed by p; other-dynamics is the one name here that is not a fixed marking.
        /// </summary>
        [MusicXmlContent("p", "pp", "ppp", "pppp", "ppppp", "pppppp", "f", "ff", "fff", "ffff", "fffff", "ffffff", "mp", "mf", "sf", "sfp", "sfpp", "fp", "rf", "rfz", "sfz", "sffz", "fz", "n", "pf", "sfzp", "other-dynamics")]
        public System.Collections.Generic.List<MXml> Children { get; set; } = new System.Collections.Generic.List<MXml>();
    }
}
