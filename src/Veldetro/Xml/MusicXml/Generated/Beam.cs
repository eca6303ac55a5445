/*
 * Models one MusicXML beam element as a plain data object: the text content goes in Value, and
 * each XML attribute has its own property tagged with its name, with nothing computed or checked
 * here.
 */
using System;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class Beam: MXml
  {
    [MusicXmlContent("#text")]
    public string Value { get; set; }
    
    [MusicXmlAttribute("color")]
    [ApiDocs("Indicates the color of an element.")]
    public string Color { get; set; }
    
    [MusicXmlAttribute("fan")]
    [ApiDocs("Beams that have a begin value may also have a fan attribute to indicate accelerandos and ritardandos using fanned beams. The fan attribute may also be used with a continue value if the fanning direction changes on that note. The value is none if not specified.")]
    public string Fan { get; set; }
    
    [MusicXmlAttribute("id")]
    [ApiDocs("Specifies an ID that is unique to the entire document.")]
    public string Id { get; set; }
    
    /// <summary>
    /// Each step up in Number halves the note value that is beamed: 1 is eighth, 2 sixteenth, 3
    /// thirty-second, up to 8 for 1024th. Null means unset, which the docs treat as 1, but no
    /// default is filled in here.
    /// </summary>
    [MusicXmlAttribute("number")]
    [ApiDocs("Indicates eighth note through 1024th note beams using number values 1 thru 8 respectively. The default value is 1.<br><br>Note that this attribute does not distinguish sets of beams that overlap, as it does for &lt;slur&gt; and other elements. Beaming groups are distinguished by being in different voices, and/or the presence or absence of &lt;grace&gt; and &lt;cue&gt; elements.")]
    public uint? Number { get; set; }
    
    [MusicXmlAttribute("repeater")]
    [ApiDocs("Deprecated as of Version 3.0. Formerly used for tremolos, it needs to be specified with a 'yes' value for each &lt;beam&gt; using it.")]
    public bool? Repeater { get; set; }
    
  }
}
