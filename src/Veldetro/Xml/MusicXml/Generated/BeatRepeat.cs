/*
 * Holds one MusicXML beat-repeat element: attributes such as type, slashes and use-dots sit beside
 * a single slash-type child and two child lists, and every value is stored as given.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class BeatRepeat: MXml
  {
    [MusicXmlContent("slash-type")]
    public SlashType SlashType { get; set; }
    
    [MusicXmlAttribute("type")]
    [ApiDocs("Indicates the starting or stopping point of the section displaying the beat repeat symbols.")]
    public string Type { get; set; }
    
    [MusicXmlAttribute("slashes")]
    [ApiDocs("Specifies the number of slashes to use in the symbol. The value is 1 if not specified.")]
    public uint? Slashes { get; set; }
    
    [MusicXmlAttribute("use-dots")]
    [ApiDocs("Indicates whether or not to use dots as well (for instance, with mixed rhythm patterns). The value is no if not specified.")]
    public bool? UseDots { get; set; }
    
    /// <summary>
    /// Both lists start empty rather than null, so callers can add slash dots or except-voice
    /// entries straight away on a new instance.
    /// </summary>
    [MusicXmlContent("slash-dot")]
    public List<SlashDot> SlashDot { get; set; } = new List<SlashDot>();
    
    [MusicXmlContent("except-voice")]
    public List<ExceptVoice> ExceptVoice { get; set; } = new List<ExceptVoice>();
  }
}
