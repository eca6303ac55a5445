/*
 * Models a MusicXML key signature. It holds child elements (cancel, fifths, mode, key octaves and
 * a mixed list of step, alter and accidental entries) plus the usual position, font and display
 * attributes. The MusicXmlContent attributes name which XML child elements fill each property, and
 * the MusicXmlAttribute attributes map the plain attributes. ToString gives a short readable
 * summary built from Mode, Fifths and the mixed child list; this relies on each child's own
 * ToString, such as KeyStep's override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

[ Serializable ]
public class Key : MXml
{
    /// <summary>
    /// One list takes all three element names, so step, alter and accidental entries share one
    /// sequence of base-type MXml items in the order they are stored. Callers must type-check each
    /// item. The list starts empty rather than null.
    /// </summary>
    [MusicXmlContent([ "key-step", "key-alter", "key-accidental" ])]
    public List<MXml> Children { get; set; } = new List<MXml>();

    /// <summary>
    /// Cancel is nullable; KeyOctave entries with their cancel flag set refer to it.
    /// </summary>
    [MusicXmlContent([ "cancel" ])] public Cancel? Cancel { get; set; }

    [MusicXmlContent([ "fifths" ])] 
    public Fifths? Fifths { get; set; }
    
    /// <summary>
    /// This list starts empty. Each KeyOctave refers to a key-signature entry through its own
    /// Number, so the list order does not have to match.
    /// </summary>
    [MusicXmlContent([ "key-octave" ])]
    public List<KeyOctave> KeyOctave { get; set; } = new List<KeyOctave>();
    
    [MusicXmlContent([ "mode" ])] 
    public Mode? Mode { get; set; }
    
    [MusicXmlAttribute("color")]
    [ApiDocs("Indicates the color of an element.")]
    public string? Color { get; set; }
    
    [MusicXmlAttribute("default-x")]
    [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultX { get; set; }
    
    [MusicXmlAttribute("default-y")]
    [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
    public decimal? DefaultY { get; set; }
    
    [MusicXmlAttribute("font-family")]
    [ApiDocs("A comma-separated list of font names.")]
    public string? FontFamily { get; set; }
    
    [MusicXmlAttribute("font-size")]
    [ApiDocs("One of the CSS sizes or a numeric point size.")]
    public string? FontSize { get; set; }
    
    [MusicXmlAttribute("font-style")]
    [ApiDocs("Normal or italic style.")]
    public string? FontStyle { get; set; }
    
    [MusicXmlAttribute("font-weight")]
    [ApiDocs("Normal or bold weight.")]
    public string? FontWeight { get; set; }
    
    [MusicXmlAttribute("id")]
    [ApiDocs("Specifies an ID that is unique to the entire document.")]
    public string? Id { get; set; }
    
    /// <summary>
    /// A null Number means the key applies to every staff in the part. The uint type rules out
    /// negative staff numbers, but 0 is still storable.
    /// </summary>
    [MusicXmlAttribute("number")]
    [ApiDocs("Allows a key signature to apply to only the specified staff in the part. If absent, the key signature applies to all staves in the part.")]
    public uint? Number { get; set; }
    
    /// <summary>
    /// A null value here is distinct from an explicit false; the documented default is yes.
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

    /// <summary>
    /// This produces a summary string rather than MusicXML output. A null Mode or Fifths prints as
    /// nothing after the equals sign. string.Join calls ToString on each child, so two KeySteps
    /// holding B and E give "&lt;Key Mode= Fifths=
    /// &gt;&lt;Step&gt;B&lt;/Step&gt;&lt;Step&gt;E&lt;/Step&gt;&lt;/Key&gt;" when Mode and Fifths
    /// are null. An empty Children list leaves nothing between the tags.
    /// </summary>
    public override string ToString()
    {
        return $"<Key Mode={Mode?.Value} Fifths={Fifths?.Value} >{string.Join("", Children)}</Key>";
    }
}
