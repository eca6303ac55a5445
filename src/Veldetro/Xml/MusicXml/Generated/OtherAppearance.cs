/*
 * Stores an other-appearance element as its text in Value and its kind in Type, both free strings.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{

	public partial class OtherAppearance : MXml
	{
		[MusicXmlContent("#text")]
		public string Value { get; set; }
		[MusicXmlAttribute("type")]
		[ApiDocs("The appearance type being specified.")]
		public string Type { get; set; }
	}
}
