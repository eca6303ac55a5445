/*
 * Holds a harmonic mark: child elements for the natural or artificial kind and for the base,
 * touching and sounding pitches, plus optional font, placement, print and position attributes.
 * Each property is tagged with the MusicXML element or attribute it maps to, and every one is null
 * until set. Nothing in this class ties the children together, so any mix of them, including both
 * Natural and Artificial at once, can be held.
 */
namespace Veldetro.Xml.MusicXml.Generated {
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


    public class Harmonic :
        MXml {

        /// <summary>
        /// Tagged "natural" as a child element; null means that child is absent.
        /// </summary>
        [MusicXmlContent("natural")]
        public Natural Natural {
			get;
			set;
		}

        /// <summary>
        /// Independent of Natural; setting one does not clear the other.
        /// </summary>
        [MusicXmlContent("artificial")]
        public Artificial Artificial {
			get;
			set;
		}

        /// <summary>
        /// The three pitch children are independent properties, each null when absent; the class
        /// does not derive one pitch from another.
        /// </summary>
        [MusicXmlContent("base-pitch")]
        public BasePitch BasePitch {
			get;
			set;
		}

        [MusicXmlContent("touching-pitch")]
        public TouchingPitch TouchingPitch {
			get;
			set;
		}

        [MusicXmlContent("sounding-pitch")]
        public SoundingPitch SoundingPitch {
			get;
			set;
		}

        [MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color {
			get;
			set;
		}
        /// <summary>
        /// Null when absent, so a missing default-x is not confused with a position of 0.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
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
        [MusicXmlAttribute("placement")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement {
			get;
			set;
		}
        /// <summary>
        /// Nullable, giving three states: true, false, or null when the attribute is absent. The
        /// yes default is not filled in here, so a caller wanting that default must treat null as
        /// true.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject {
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
    }
}
