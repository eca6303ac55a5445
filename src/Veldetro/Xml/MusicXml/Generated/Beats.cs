/*
 * Keeps beats as text so composite counts like 3+2 survive.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class Beats: MXml
  {
    [MusicXmlContent("#text")]
    public string Value { get; set; }
    
  }
}
