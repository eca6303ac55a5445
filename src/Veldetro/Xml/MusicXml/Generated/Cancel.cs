/*
 * Holds the fifths count of the cancelled key; int allows negatives, so -2 means two flats, and a
 * null Location means left.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class Cancel: MXml
  {
    [MusicXmlContent("#text")]
    public int Value { get; set; }
    
    [MusicXmlAttribute("location")]
    [ApiDocs("Indicates where the cancellation appears relative to the new key signature. It is left if not specified.")]
    public string Location { get; set; }
    
  }
}
