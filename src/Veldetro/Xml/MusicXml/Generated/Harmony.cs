/*
 * Holds one chord symbol or harmonic analysis. It has single child elements for root, numeral,
 * function, kind, inversion, bass, frame, offset, footnote, level and staff, a list of degree
 * alterations, and many optional attributes. Each property is tagged with the MusicXML name it
 * maps to. Single children and attributes are null until set, while the degree list starts empty.
 * Because a property here is named System, inside this class the bare name System means that
 * string, not the namespace.
 */
namespace Veldetro.Xml.MusicXml.Generated {
    using System;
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


    public class Harmony :
        MXml {

        /// <summary>
        /// Root, Numeral and Function are separate properties, and this class lets any number of
        /// them be set at once.
        /// </summary>
        [MusicXmlContent("root")]
        public Root Root {
			get;
			set;
		}

        [MusicXmlContent("numeral")]
        public Numeral Numeral {
			get;
			set;
		}

        [MusicXmlContent("function")]
        public Function Function {
			get;
			set;
		}

        /// <summary>
        /// Null until set; this class supplies no chord kind by default.
        /// </summary>
        [MusicXmlContent("kind")]
        public Kind Kind {
			get;
			set;
		}

        [MusicXmlContent("inversion")]
        public Inversion Inversion {
			get;
			set;
		}

        [MusicXmlContent("bass")]
        public Bass Bass {
			get;
			set;
		}

        /// <summary>
        /// Initialized to an empty list, so a new Harmony has zero degrees rather than null and
        /// callers can Add straight away; list order is kept as added.
        /// </summary>
        [MusicXmlContent("degree")]
        public List<Degree> Degree { get; set; } = new List<Veldetro.Xml.MusicXml.Generated.Degree>();

        /// <summary>
        /// A single optional frame child; null when no diagram is attached.
        /// </summary>
        [MusicXmlContent("frame")]
        public Frame Frame {
			get;
			set;
		}

        [MusicXmlContent("offset")]
        public Offset Offset {
			get;
			set;
		}

        [MusicXmlContent("footnote")]
        public Footnote Footnote {
			get;
			set;
		}

        [MusicXmlContent("level")]
        public Level Level {
			get;
			set;
		}

        [MusicXmlContent("staff")]
        public Staff Staff {
			get;
			set;
		}

        [MusicXmlAttribute("arrangement")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies how multiple harmony-chords are arranged relative to each other. Harmony-chords with vertical arrangement are separated by horizontal lines. Harmony-chords with diagonal or horizontal arrangement are separated by diagonal lines or slashes.")]
        public string Arrangement {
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
        /// Null keeps a missing default-x apart from an explicit 0.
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
        /// A plain string; nothing in this class checks that it is unique in the document.
        /// </summary>
        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id {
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
        /// Three states: true, false, or null when print-frame is absent.
        /// </summary>
        [MusicXmlAttribute("print-frame")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies the printing of a frame or fretboard diagram.")]
        public bool? PrintFrame {
			get;
			set;
		}
        /// <summary>
        /// Null when absent; the yes default is not applied here, so treat null as true when
        /// deciding whether to print.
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
        [MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY {
			get;
			set;
		}
        /// <summary>
        /// This property's name hides the System namespace inside Harmony. Code added to this class
        /// must write global::System to reach the namespace, or a name such as System.String binds
        /// to this string property and fails to compile.
        /// </summary>
        [MusicXmlAttribute("system")]
        [IZ.Core.Data.Attributes.ApiDocs("Distinguishes elements that are associated with a system rather than the particular part where the element appears.")]
        public string System {
			get;
			set;
		}
        /// <summary>
        /// Free string; "explicit", "implied" and "alternate" are not enforced by its type, and
        /// null leaves the type unstated.
        /// </summary>
        [MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("If there are alternate harmonies possible, this can be specified using multiple &lt;harmony&gt; elements differentiated by type. Explicit harmonies have all note present in the music; implied have some notes missing but implied; alternate represents alternate analyses.")]
        public string Type {
			get;
			set;
		}
    }
}
