/*
 * Holds the beat-unit text as a note-type name, such as quarter.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class BeatUnit: MXml
  {
    [MusicXmlContent("#text")]
    public string Value { get; set; }
    
  }
}
