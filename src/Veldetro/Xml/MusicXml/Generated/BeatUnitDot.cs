/*
 * Carries no data; each instance present marks one added dot.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
  public class BeatUnitDot: MXml
  {
  }
}
