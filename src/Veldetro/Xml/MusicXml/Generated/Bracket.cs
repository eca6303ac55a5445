/*
 * Describes one MusicXML bracket segment, an attribute-only element with no text content. Type
 * marks whether the segment starts, stops or continues a bracket, and Number lets the start and
 * stop of overlapping brackets be matched. Line style, jog size, position and ID round it out. All
 * values are stored as given, with null meaning the attribute is unset.
 */
using System;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class Bracket: MXml
  {
    /// <summary>
    /// Pair LineEnd with EndLength: LineEnd up with EndLength 15 describes an upward jog 15 tenths
    /// long, while with any other LineEnd, EndLength carries no meaning.
    /// </summary>
    [MusicXmlAttribute("line-end")]
    [ApiDocs("Specifies if there is a jog up or down (or both), an arrow, or nothing at the start or end of the bracket.")]
    public string LineEnd { get; set; }
    
    [MusicXmlAttribute("type")]
    [ApiDocs("Indicates if this is the start, stop, or continuation of the bracket.")]
    public string Type { get; set; }
    
    [MusicXmlAttribute("color")]
    [ApiDocs("Indicates the color of an element.")]
    public string Color { get; set; }
    
    /// <summary>
    /// DashLength and SpaceLength set the dash pattern: 6 and 3 give a 6-tenth dash and a 3-tenth
    /// gap, repeating every 9 tenths, and only when LineType is dashed.
    /// </summary>
    [MusicXmlAttribute("dash-length")]
    [ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
    public decimal? DashLength { get; set; }
    
    /// <summary>
    /// DefaultX here counts from the start of the measure, not from a note: DefaultX 40 with
    /// RelativeX 5 puts the bracket 45 tenths into the measure.
    /// </summary>
    [MusicXmlAttribute("default-x")]
    [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultX { get; set; }
    
    [MusicXmlAttribute("default-y")]
    [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultY { get; set; }
    
    [MusicXmlAttribute("end-length")]
    [ApiDocs("Specifies the length of the jog if the line-end attribute is up or down.")]
    public decimal? EndLength { get; set; }
    
    [MusicXmlAttribute("id")]
    [ApiDocs("Specifies an ID that is unique to the entire document.")]
    public string Id { get; set; }
    
    [MusicXmlAttribute("line-type")]
    [ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
    public string LineType { get; set; }
    
    /// <summary>
    /// Brackets that overlap need distinct numbers: a start with Number 1 closes at the next stop
    /// with Number 1, even if a Number 2 bracket begins in between.
    /// </summary>
    [MusicXmlAttribute("number")]
    [ApiDocs("Distinguishes multiple brackets when they overlap in MusicXML document order.")]
    public uint? Number { get; set; }
    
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
