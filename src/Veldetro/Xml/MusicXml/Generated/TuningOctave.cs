/*
 * Holds the text of a tuning-octave element as an int, so an unset instance reads 0 rather than
 * null.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class TuningOctave : MXml
{
[MusicXmlContent("#text")]
public int Value { get; set; }
	}
}
