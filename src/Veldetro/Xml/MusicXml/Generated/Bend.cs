/*
 * Describes one MusicXML bend: four optional children give the amount, pre-bend, release and
 * with-bar parts, while attributes set playback shape, position and font. Nullable attributes stay
 * null when unset, and the documented defaults (no acceleration, 4 beats, 25 and 75 percent) are
 * not written into the properties here, so readers must supply them when a value is null.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class Bend: MXml
  {
    /// <summary>
    /// A null BendAlter leaves the bend with no amount; the three child properties below also stay
    /// null unless assigned.
    /// </summary>
    [MusicXmlContent("bend-alter")]
    public BendAlter BendAlter { get; set; }
    
    [MusicXmlContent("pre-bend")]
    public PreBend PreBend { get; set; }
    
    [MusicXmlContent("release")]
    public Release Release { get; set; }
    
    [MusicXmlContent("with-bar")]
    public WithBar WithBar { get; set; }
    
    [MusicXmlAttribute("accelerate")]
    [ApiDocs("Does the bend accelerate during playback? Default is 'no'.")]
    public bool? Accelerate { get; set; }
    
    [MusicXmlAttribute("beats")]
    [ApiDocs("The number of discrete elements (like MIDI pitch bends) used to represent a continuous bend or slide. Default is 4.")]
    public decimal? Beats { get; set; }
    
    [MusicXmlAttribute("color")]
    [ApiDocs("Indicates the color of an element.")]
    public string Color { get; set; }
    
    /// <summary>
    /// DefaultX and RelativeX add up: DefaultX 10 with RelativeX -2 places the bend 8 tenths right
    /// of the note's left side.
    /// </summary>
    [MusicXmlAttribute("default-x")]
    [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultX { get; set; }
    
    [MusicXmlAttribute("default-y")]
    [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultY { get; set; }
    
    /// <summary>
    /// FirstBeat and LastBeat are percentages of the note: for a note lasting 480 ticks, the
    /// defaults 25 and 75 start the bend at tick 120 and end it at tick 360, and Beats 4 splits
    /// that span into 4 steps.
    /// </summary>
    [MusicXmlAttribute("first-beat")]
    [ApiDocs("The percentage of the duration for starting a bend. Default is 25.")]
    public decimal? FirstBeat { get; set; }
    
    /// <summary>
    /// The font properties are plain strings with no parsing or validation here, so the property
    /// types impose no format on them.
    /// </summary>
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
    
    [MusicXmlAttribute("last-beat")]
    [ApiDocs("The percentage of the duration for ending a bend. Default is 75.")]
    public decimal? LastBeat { get; set; }
    
    [MusicXmlAttribute("relative-x")]
    [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
    public decimal? RelativeX { get; set; }
    
    [MusicXmlAttribute("relative-y")]
    [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
    public decimal? RelativeY { get; set; }
    
    /// <summary>
    /// Shape is a plain string, so nothing here limits it to the angled and curved choices.
    /// </summary>
    [MusicXmlAttribute("shape")]
    [ApiDocs("Distinguishes between the angled bend symbols commonly used in standard notation and the curved bend symbols commonly used in both tablature and standard notation.")]
    public string Shape { get; set; }
    
  }
}
