/*
 * Holds the capo fret as an unsigned number; unset reads 0.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class Capo: MXml
  {
    [MusicXmlContent("#text")]
    public uint Value { get; set; }
    
  }
}
