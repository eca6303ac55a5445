/*
 * Holds the bottom margin in tenths; left unset, Value reads 0.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class BottomMargin: MXml
  {
    [MusicXmlContent("#text")]
    public decimal Value { get; set; }
    
  }
}
