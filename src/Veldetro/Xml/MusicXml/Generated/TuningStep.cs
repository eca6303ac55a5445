/*
 * Holds the text of a tuning-step element as an unchecked string, which is null when unset.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class TuningStep : MXml
{
[MusicXmlContent("#text")]
public string Value { get; set; }
	}
}
