/*
 * Holds one slur notation as attribute-only data: each property is tagged with the XML attribute
 * name it stands for, plus ApiDocs text, and there is no text content and no logic. The bezier
 * properties come in pairs, an unsuffixed one for the start or incoming point and a "2" one for
 * the outgoing point of a continued slur, with the older offset forms kept beside the x and y
 * forms. Nullable numeric types let an absent attribute read as null rather than zero. Because the
 * tag strings carry the XML names, renaming a property changes nothing in the mapping, but editing
 * a string does.
 */
namespace Veldetro.Xml.MusicXml.Generated
{
    using Veldetro.Xml.MusicXml.BaseClasses;
    
    /// <summary>
    /// Derives from MXml and can be used wherever ITieSlurXml, ISlipXml or IBracketXml is expected;
    /// it declares properties only.
    /// </summary>
    public class Slur : MXml, ITieSlurXml, ISlipXml, IBracketXml
    {
        /// <summary>
        /// A plain string, so start, stop, continue or any other text is stored unchecked. No other
        /// property reacts to what it holds.
        /// </summary>
        [MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates if this is the start, stop, or continuation of the slur.")]
        public string Type { get; set; }
        
        /// <summary>
        /// BezierOffset and BezierX can both be set at once. This class does not enforce the
        /// priority the docs give BezierX, so code that consumes both has to decide between them.
        /// </summary>
        [MusicXmlAttribute("bezier-offset")]
        [IZ.Core.Data.Attributes.ApiDocs("The horizontal position of an outgoing bezier point for slurs and ties with a start type, or of an incoming bezier point for slurs and ties with types of stop or continue. If both the bezier-x and bezier-offset attributes are present, the bezier-x attribute takes priority. This attribute is deprecated as of MusicXML 3.1.")]
        public decimal? BezierOffset { get; set; }
        
        /// <summary>
        /// The same overlap exists between BezierOffset2 and BezierX2; both are kept side by side
        /// and neither overrides the other here.
        /// </summary>
        [MusicXmlAttribute("bezier-offset2")]
        [IZ.Core.Data.Attributes.ApiDocs("The horizontal position of an outgoing bezier point for slurs with a continue type. Not valid for other types. If both the bezier-x2 and bezier-offset2 attributes are present, the bezier-x2 attribute takes priority. This attribute is deprecated as of MusicXML 3.1.")]
        public decimal? BezierOffset2 { get; set; }
        
        [MusicXmlAttribute("bezier-x")]
        [IZ.Core.Data.Attributes.ApiDocs("The horizontal position of an outgoing bezier point for slurs and ties with a start type, or of an incoming bezier point for slurs and ties with types of stop or continue.")]
        public decimal? BezierX { get; set; }
        
        /// <summary>
        /// The "2" properties are meant only for the continue type, yet nothing links them to Type,
        /// so a slur whose Type is start can still carry values in them.
        /// </summary>
        [MusicXmlAttribute("bezier-x2")]
        [IZ.Core.Data.Attributes.ApiDocs("The horizontal position of an outgoing bezier point for slurs with a continue type. Not valid for other types.")]
        public decimal? BezierX2 { get; set; }
        
        [MusicXmlAttribute("bezier-y")]
        [IZ.Core.Data.Attributes.ApiDocs("The vertical position of an outgoing bezier point for slurs and ties with a start type, or of an incoming bezier point for slurs and ties with types of stop or continue.")]
        public decimal? BezierY { get; set; }
        
        [MusicXmlAttribute("bezier-y2")]
        [IZ.Core.Data.Attributes.ApiDocs("The vertical position of an outgoing bezier point for slurs with a continue type. Not valid for other types.")]
        public decimal? BezierY2 { get; set; }
        
        [MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        
        [MusicXmlAttribute("dash-length")]
        [IZ.Core.Data.Attributes.ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? DashLength { get; set; }
        
        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        
        [MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        
        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        
        [MusicXmlAttribute("line-type")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
        public string LineType { get; set; }
        
        /// <summary>
        /// As a uint?, it cannot go negative, and null marks an absent attribute. Unlike
        /// Slide.Number, its docs name no default, and none is applied.
        /// </summary>
        [MusicXmlAttribute("number")]
        [IZ.Core.Data.Attributes.ApiDocs("Distinguishes multiple slurs when they overlap in MusicXML document order.")]
        public uint? Number { get; set; }
        
        /// <summary>
        /// Held apart from Placement, so an overhand orientation and a below placement can be
        /// stored together without conflict.
        /// </summary>
        [MusicXmlAttribute("orientation")]
        [IZ.Core.Data.Attributes.ApiDocs(@"Indicates whether slurs and ties are overhand (tips down) or underhand (tips up). This is distinct from the placement attribute used by any notation type.")]
        public string Orientation { get; set; }
        
        [MusicXmlAttribute("placement")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }
        
        [MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        
        [MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        
        [MusicXmlAttribute("space-length")]
        [IZ.Core.Data.Attributes.ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? SpaceLength { get; set; }
    }
}
