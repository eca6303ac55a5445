/*
 * Holds the number shown in the actual or normal part of a tuplet, together with its font and
 * color attributes.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class TupletNumber : MXml
{
/// <summary>
/// A non-nullable uint, so an unset instance reads 0, and a negative number cannot be stored.
/// </summary>
[MusicXmlContent("#text")]
public uint Value { get; set; }
/// <summary>
/// The font and color fields are raw strings, the same set as on TupletType.
/// </summary>
[MusicXmlAttribute("font-family")]
[ApiDocs("A comma-separated list of font names.")]
public string FontFamily { get; set; }
[MusicXmlAttribute("font-size")]
[ApiDocs("One of the CSS sizes or a numeric point size.")]
public string FontSize { get; set; }
[MusicXmlAttribute("font-style")]
[ApiDocs("Normal or italic style.")]
public string FontStyle { get; set; }
[MusicXmlAttribute("font-weight")]
[ApiDocs("Normal or bold weight.")]
public string FontWeight { get; set; }
[MusicXmlAttribute("color")]
[ApiDocs("Indicates the color of an element.")]
public string Color { get; set; }
	}
}
