/*
 * Holds a harp pedal diagram: an ordered list of pedal-tuning children plus optional position,
 * font, alignment and id attributes. Each property is tagged with the MusicXML name it maps to.
 * The list starts empty and the rest stay null until set, so an untouched object describes a
 * diagram with no pedals and no layout overrides.
 */
namespace Veldetro.Xml.MusicXml.Generated {
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;

    using Veldetro.Xml.MusicXml.Interfaces;
    using Veldetro.Xml.MusicXml.Constants;
    using Veldetro.Xml.MusicXml.Generated;
    using Veldetro.Xml.MusicXml.Helpers;
    using Veldetro.Xml.MusicXml.Interfaces;
    using Veldetro.Xml.MusicXml.BaseClasses;
    using Veldetro.Xml.MusicXml.Validation;

    using IZ.Core.Data.Attributes;


    public class HarpPedals :
        MXml {

        /// <summary>
        /// Starts as an empty list, so it is never null on construction and callers can Add one
        /// entry per pedal, with list order kept as added. Assigning null through the setter
        /// removes that guarantee.
        /// </summary>
        [MusicXmlContent("pedal-tuning")]
        public List<PedalTuning> PedalTuning { get; set; } = new List<Veldetro.Xml.MusicXml.Generated.PedalTuning>();

        [MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color {
			get;
			set;
		}
        /// <summary>
        /// Null keeps a missing default-x apart from an explicit position of 0.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX {
			get;
			set;
		}
        [MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY {
			get;
			set;
		}
        [MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public string FontFamily {
			get;
			set;
		}
        /// <summary>
        /// A string so that a CSS size word or a numeric point size can be stored alike.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize {
			get;
			set;
		}
        [MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public string FontStyle {
			get;
			set;
		}
        [MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public string FontWeight {
			get;
			set;
		}
        /// <summary>
        /// This class has no justify property to fall back on, so an absent halign, which stays
        /// null, has an implementation-dependent default.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [IZ.Core.Data.Attributes.ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign {
			get;
			set;
		}
        /// <summary>
        /// Plain string; uniqueness across the document is not checked here.
        /// </summary>
        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id {
			get;
			set;
		}
        [MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX {
			get;
			set;
		}
        /// <summary>
        /// Added to the default vertical position, or to DefaultY when set; null means no shift.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY {
			get;
			set;
		}
        /// <summary>
        /// Free string; "top", "middle", "bottom" and "baseline" are not enforced by its type, and
        /// null leaves the default to whatever reads it.
        /// </summary>
        [MusicXmlAttribute("valign")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign {
			get;
			set;
		}
    }
}
