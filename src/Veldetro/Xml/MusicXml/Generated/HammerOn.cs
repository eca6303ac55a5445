/*
 * Holds one hammer-on mark as plain data. The text content is in Value, and each optional
 * attribute has its own property, tagged with the MusicXML name it maps to. The class has no logic
 * of its own; the tags are what pair each property with its XML name. Every property is an
 * auto-property that stays null until set, so null marks an attribute that is not present, and
 * members can be set in any order.
 */
namespace Veldetro.Xml.MusicXml.Generated {
    using System;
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


    public class HammerOn :
        MXml {

        /// <summary>
        /// Tagged "#text", so this holds the element's own character content rather than an
        /// attribute or child element; it stays null until set.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value {
			get;
			set;
		}

        /// <summary>
        /// Kept as a free string, so "start", "stop" or any other text can be stored; nothing in
        /// this type limits it to those two values.
        /// </summary>
        [MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates if this is the start or stop of the hammer-on.")]
        public string Type {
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
        /// Nullable so an absent default-x stays null instead of becoming 0, which would read as a
        /// real position at the origin.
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
        /// A string rather than a number because it may hold a CSS size word as well as a point
        /// size, for example "medium" or "10".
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
        /// When unset this stays null, not 1; the default of 1 is not filled in here, so code
        /// reading it must apply that default itself.
        /// </summary>
        [MusicXmlAttribute("number")]
        [IZ.Core.Data.Attributes.ApiDocs("Distinguishes multiple hammer-ons when they overlap in MusicXML document order. The default value is 1.")]
        public uint? Number {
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
        /// Null means no relative shift was given, while a stored 0 is an explicit attribute that
        /// shifts nothing.
        /// </summary>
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
    }
}
