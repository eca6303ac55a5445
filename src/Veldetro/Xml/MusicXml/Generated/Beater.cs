/*
 * Holds a MusicXML beater element: the beater name as text in Value and an optional tip direction.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class Beater: MXml
  {
    [MusicXmlContent("#text")]
    public string Value { get; set; }
    
    [MusicXmlAttribute("tip")]
    [ApiDocs("Indicates the direction in which the tip of the beater points.")]
    public string Tip { get; set; }
    
  }
}
