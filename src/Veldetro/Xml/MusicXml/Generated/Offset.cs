/*
 * Models an offset element: its decimal text content goes in Value and its optional sound
 * attribute goes in Sound.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Serialization; using MessagePack;using IZ.Core.Logging;using IZ.Core.Data.Attributes;using IZ.Core.Extensions; using System; using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
	public partial class Offset : MXml
	{
		/// <summary>
		/// Value is a non-nullable decimal, so a new instance holds 0 until it is set.
		/// </summary>
		[MusicXmlContent("#text")]
		public decimal Value { get; set; }
		/// <summary>
		/// bool? keeps three states, so an absent attribute (null) stays distinct from an explicit
		/// false.
		/// </summary>
		[MusicXmlAttribute("sound")]
		[ApiDocs("The offset affects the visual appearance of the direction. If the sound attribute is yes, then the offset affects playback and listening too. If it is no, then any &lt;sound&gt; or &lt;listening&gt; associated with the &lt;direction&gt; takes effect at the current location. It is no if not specified for compatibility with earlier MusicXML versions.")]
		public bool? Sound { get; set; }
	}
}
