/*
 * Holds only the font and color attributes of one tuplet-dot element. The element carries no
 * value, so each dot counts as one entry in the parent's list.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class TupletDot : MXml
{
/// <summary>
/// Every field is a raw string, kept as read.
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
