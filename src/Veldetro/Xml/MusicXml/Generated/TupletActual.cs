/*
 * Describes the actual side of a tuplet by number, note type and dots. The dot list starts empty
 * rather than null, so zero dots is an empty list.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class TupletActual : MXml, ITupletActualNormalXml
{
[MusicXmlContent("tuplet-dot")]
public List<TupletDot> TupletDot {get;set;} = new();
[MusicXmlContent("tuplet-number")]
public TupletNumber TupletNumber { get; set; }
[MusicXmlContent("tuplet-type")]
public TupletType TupletType { get; set; }
	}
}
