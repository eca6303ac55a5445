/*
 * Mirrors TupletActual for the normal side of a tuplet and has the same shape. Its dot list also
 * starts empty rather than null.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class TupletNormal : MXml, ITupletActualNormalXml
{
[MusicXmlContent("tuplet-dot")]
public List<TupletDot> TupletDot {get;set;} = new();
[MusicXmlContent("tuplet-number")]
public TupletNumber TupletNumber { get; set; }
[MusicXmlContent("tuplet-type")]
public TupletType TupletType { get; set; }
	}
}
