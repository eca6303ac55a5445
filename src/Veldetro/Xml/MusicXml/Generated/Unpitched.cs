/*
 * Holds the display step and octave used to place an unpitched note on the staff. Both are null
 * when their child elements are absent.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class Unpitched : MXml
{
[MusicXmlContent("display-step")]
public DisplayStep DisplayStep { get; set; }
[MusicXmlContent("display-octave")]
public DisplayOctave DisplayOctave { get; set; }
	}
}
