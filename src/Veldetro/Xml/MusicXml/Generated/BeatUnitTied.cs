/*
 * Pairs one beat unit with its dots; the dot list starts empty, so an undotted unit needs no extra
 * setup.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class BeatUnitTied: MXml
  {
    [MusicXmlContent("beat-unit")]
    public BeatUnit BeatUnit { get; set; }
    
    [MusicXmlContent("beat-unit-dot")]
    public List<BeatUnitDot> BeatUnitDot { get; set; } = new List<BeatUnitDot>();
  }
}
