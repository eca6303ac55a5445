/*
 * Holds the beat-type text, such as 4 in a 3/4 signature.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class BeatType: MXml
  {
    [MusicXmlContent("#text")]
    public string Value { get; set; }
    
  }
}
