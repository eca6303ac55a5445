/*
 * Holds the bend amount in semitones; left unset, Value reads 0.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class BendAlter: MXml
  {
    [MusicXmlContent("#text")]
    public decimal Value { get; set; }
    
  }
}
