/*
 * Represents an other-dynamics element with only two members: its text content in Value and an
 * optional glyph name in Smufl. Both are strings that start as null.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Serialization; using MessagePack;using IZ.Core.Logging;using IZ.Core.Data.Attributes;using IZ.Core.Extensions; using System; using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
	public partial class OtherDynamics : MXml
	{
		[MusicXmlContent("#text")]
		public string Value { get; set; }
		/// <summary>
		/// Smufl is independent of Value, and either or both may be set.
		/// </summary>
		[MusicXmlAttribute("smufl")]
		[ApiDocs("Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
		public string Smufl { get; set; }
	}
}
