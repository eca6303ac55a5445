/*
 * Represents a time signature as an MXml node with two single child elements, a set of formatting
 * and position attributes, and one shared list for the beats and beat-type children. Nullable
 * value types mark optional numbers and flags, so a missing attribute reads as null rather than
 * zero or false. The Children list starts empty, so a new instance can take appended beats and
 * beat-type nodes without a null check.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Time : MXml {

        /// <summary>
        /// Interchangeable and SenzaMisura are independent single-valued properties; the class does
        /// not stop both being set or both being null.
        /// </summary>
        [MusicXmlContent("interchangeable")]
        public Interchangeable Interchangeable { get; set; }

        [MusicXmlContent("senza-misura")]
        public SenzaMisura SenzaMisura { get; set; }

        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        /// <summary>
        /// FontSize is a string because it may hold a CSS size keyword as well as a number; turning
        /// it into points is left to callers.
        /// </summary>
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
        /// Time has no justify property, so by the rule in its docs a null Halign leaves horizontal
        /// alignment to the implementation.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }

        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// A null Number applies the signature to every staff in the part, while a value such as 2
        /// limits it to the second staff; uint? excludes negatives.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Allows a time signature to apply to only the specified staff in the part. If absent, the time signature applies to all staves in the part.")]
        public uint? Number { get; set; }

        /// <summary>
        /// Reading this with ?? false would hide signatures that simply have no print-object
        /// attribute; null has to count as printing.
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

        [MusicXmlAttribute("separator")]
        [ApiDocs("Indicates how to display the arrangement between the &lt;beats&gt; and &lt;beat-type&gt; values in a time signature.")]
        public string Separator { get; set; }

        [MusicXmlAttribute("symbol")]
        [ApiDocs("Indicates how to display a time signature, such as by using common and cut time symbols or a single number display.")]
        public string Symbol { get; set; }

        [MusicXmlAttribute("valign")]
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }

        /// <summary>
        /// Beats and beat-type elements share this one list of base-type MXml nodes rather than two
        /// typed lists, so their sequence is kept in one place; a 3/4 signature would hold a beats
        /// node then a beat-type node, and a composite signature repeats such pairs. Items have to
        /// be cast to their element types before their members can be read.
        /// </summary>
        [MusicXmlContent("beats", "beat-type")]
        public List<MXml> Children { get; set; } = new List<MXml>();
    }
}
