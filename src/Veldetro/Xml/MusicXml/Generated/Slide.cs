/*
 * Holds one slide notation as a plain data object. Its text content goes in Value, and each XML
 * attribute has its own property tagged with that attribute's name and a line of ApiDocs text. The
 * class has no logic of its own, so the tag strings alone carry the XML names: renaming a property
 * leaves them as they are, while editing a string changes which attribute the property stands for.
 * Numeric and boolean attributes use nullable types, so an attribute that is left out reads as
 * null rather than as zero or false.
 */
namespace Veldetro.Xml.MusicXml.Generated
{
    using Veldetro.Xml.MusicXml.BaseClasses;
    
    /// <summary>
    /// Derives from MXml and can be passed wherever ISlipXml or IBracketXml is expected; everything
    /// it adds is a get/set property.
    /// </summary>
    public class Slide : MXml, ISlipXml, IBracketXml
    {
        /// <summary>
        /// The "#text" tag is the usual name for an element's text node, so Value holds the slide's
        /// character content rather than an attribute; it stays null until set.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        
        /// <summary>
        /// Free text: no enum or check limits it to start or stop, so any string assigned here is
        /// kept as given.
        /// </summary>
        [MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates if this is the start or stop of the slide.")]
        public string Type { get; set; }
        
        /// <summary>
        /// Has three states: null when the attribute is absent, and true or false when it is given;
        /// nothing here turns null into the documented 'no'.
        /// </summary>
        [MusicXmlAttribute("accelerate")]
        [IZ.Core.Data.Attributes.ApiDocs("Does the bend accelerate during playback? Default is \'no\'.")]
        public bool? Accelerate { get; set; }
        
        /// <summary>
        /// Has no initializer, so a new instance holds null, not the documented 4, and callers that
        /// need the default must supply it. Being decimal, it also accepts a fractional count such
        /// as 2.5.
        /// </summary>
        [MusicXmlAttribute("beats")]
        [IZ.Core.Data.Attributes.ApiDocs("The number of discrete elements (like MIDI pitch bends) used to represent a continuous bend or slide. Default is 4.")]
        public decimal? Beats { get; set; }
        
        [MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        
        /// <summary>
        /// Keeps its value even when LineType is not dashed; nothing here clears it or checks it
        /// against LineType, and the same holds for SpaceLength.
        /// </summary>
        [MusicXmlAttribute("dash-length")]
        [IZ.Core.Data.Attributes.ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? DashLength { get; set; }
        
        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        
        [MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        
        /// <summary>
        /// Like LastBeat, it stays null unless set, and neither documented default (25 or 75) is
        /// filled in. No check keeps the value within 0 to 100 or below LastBeat, so 80 and 20
        /// would both be stored.
        /// </summary>
        [MusicXmlAttribute("first-beat")]
        [IZ.Core.Data.Attributes.ApiDocs("The percentage of the duration for starting a bend. Default is 25.")]
        public decimal? FirstBeat { get; set; }
        
        [MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }
        
        /// <summary>
        /// A string rather than a number, so it can carry either a named size or a point value such
        /// as 12.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }
        
        [MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }
        
        [MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }
        
        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        
        [MusicXmlAttribute("last-beat")]
        [IZ.Core.Data.Attributes.ApiDocs("The percentage of the duration for ending a bend. Default is 75.")]
        public decimal? LastBeat { get; set; }
        
        [MusicXmlAttribute("line-type")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
        public string LineType { get; set; }
        
        /// <summary>
        /// As a uint?, it cannot hold a negative number. Null stands for the missing attribute; the
        /// documented default of 1 is not applied here.
        /// </summary>
        [MusicXmlAttribute("number")]
        [IZ.Core.Data.Attributes.ApiDocs("Distinguishes multiple slides when they overlap in MusicXML document order. The default value is 1.")]
        public uint? Number { get; set; }
        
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
