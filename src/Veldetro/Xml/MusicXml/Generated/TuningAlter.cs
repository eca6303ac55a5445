/*
 * Holds the text of a tuning-alter element as a decimal, so a fractional alteration keeps its
 * exact value.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class TuningAlter : MXml
{
[MusicXmlContent("#text")]
public decimal Value { get; set; }
	}
}
