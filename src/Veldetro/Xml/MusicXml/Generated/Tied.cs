/*
 * Holds the attributes of a tied notation as properties on an MXml node that can also be handled
 * through the ITieSlurXml, ISlipXml and IBracketXml interfaces. Numeric attributes use decimal? or
 * uint?, so an absent attribute stays null and is kept apart from an explicit zero, while string
 * attributes hold the raw text. Nothing in the class validates a value or links one property to
 * another.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
    public class Tied : MXml, ITieSlurXml, ISlipXml, IBracketXml {

        /// <summary>
        /// Any string is accepted; the start, stop, continue and undamped values named in the docs
        /// are not checked here, so code that branches on Type must cope with other text.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Indicates if this is the start, stop, or continuation of a tie, or if this is a tie indicating that an instrument should be undamped.")]
        public string Type { get; set; }

        /// <summary>
        /// BezierOffset and BezierX are stored side by side; no code in this class applies the rule
        /// that bezier-x wins, so a reader holding both must choose BezierX itself.
        /// </summary>
        [MusicXmlAttribute("bezier-offset")]
        [ApiDocs("The horizontal position of an outgoing bezier point for slurs and ties with a start type, or of an incoming bezier point for slurs and ties with types of stop or continue. If both the bezier-x and bezier-offset attributes are present, the bezier-x attribute takes priority. This attribute is deprecated as of MusicXML 3.1.")]
        public decimal? BezierOffset { get; set; }

        /// <summary>
        /// Same pairing as the first point: when BezierX2 and BezierOffset2 are both set, the
        /// choice falls to the consumer, and both are meant only for a continue type, which nothing
        /// here checks.
        /// </summary>
        [MusicXmlAttribute("bezier-offset2")]
        [ApiDocs("The horizontal position of an outgoing bezier point for slurs with a continue type. Not valid for other types. If both the bezier-x2 and bezier-offset2 attributes are present, the bezier-x2 attribute takes priority. This attribute is deprecated as of MusicXML 3.1.")]
        public decimal? BezierOffset2 { get; set; }

        [MusicXmlAttribute("bezier-x")]
        [ApiDocs("The horizontal position of an outgoing bezier point for slurs and ties with a start type, or of an incoming bezier point for slurs and ties with types of stop or continue.")]
        public decimal? BezierX { get; set; }

        [MusicXmlAttribute("bezier-x2")]
        [ApiDocs("The horizontal position of an outgoing bezier point for slurs with a continue type. Not valid for other types.")]
        public decimal? BezierX2 { get; set; }

        /// <summary>
        /// The y pair has no deprecated offset counterpart, so BezierY and BezierY2 are the only
        /// vertical control-point values.
        /// </summary>
        [MusicXmlAttribute("bezier-y")]
        [ApiDocs("The vertical position of an outgoing bezier point for slurs and ties with a start type, or of an incoming bezier point for slurs and ties with types of stop or continue.")]
        public decimal? BezierY { get; set; }

        [MusicXmlAttribute("bezier-y2")]
        [ApiDocs("The vertical position of an outgoing bezier point for slurs with a continue type. Not valid for other types.")]
        public decimal? BezierY2 { get; set; }

        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// DashLength and SpaceLength are kept even when LineType is not dashed; ignoring them in
        /// that case is up to the code that draws the line.
        /// </summary>
        [MusicXmlAttribute("dash-length")]
        [ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? DashLength { get; set; }

        /// <summary>
        /// DefaultX and DefaultY set the base position and RelativeX and RelativeY shift from it,
        /// so the final offset combines both pairs; for example default-x 10 with relative-x -4
        /// places the mark 6 units right of the note's left side.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        [MusicXmlAttribute("line-type")]
        [ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
        public string LineType { get; set; }

        /// <summary>
        /// uint? rules out negative numbers at the type level; a null Number means no number
        /// attribute was given, which is distinct from 0.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Rarely needed to disambiguate ties, since note pitches will usually suffice. It is available for use in more complex tied notation situations.")]
        public uint? Number { get; set; }

        /// <summary>
        /// Orientation and Placement are separate strings; setting one does not change the other.
        /// </summary>
        [MusicXmlAttribute("orientation")]
        [ApiDocs("Indicates whether slurs and ties are overhand (tips down) or underhand (tips up). This is distinct from the placement attribute used by any notation type.")]
        public string Orientation { get; set; }

        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }

        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("space-length")]
        [ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? SpaceLength { get; set; }
    }
}
