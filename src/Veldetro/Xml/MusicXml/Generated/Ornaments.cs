/*
 * Groups the ornaments attached to a note. Each single child element maps to one reference
 * property that is null when absent, while accidental marks form a list. Nothing in the class
 * stops several single ornaments from being set at the same time.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Serialization; using MessagePack;using IZ.Core.Logging;using IZ.Core.Data.Attributes;using IZ.Core.Extensions; using System; using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
	public partial class Ornaments : MXml
	{
		/// <summary>
		/// Each single ornament property holds at most one instance of its element type, and
		/// repeated occurrences cannot be kept here.
		/// </summary>
		[MusicXmlContent("trill-mark")]
		public TrillMark TrillMark { get; set; }

		[MusicXmlContent("turn")]
		public Turn Turn { get; set; }

		[MusicXmlContent("delayed-turn")]
		public DelayedTurn DelayedTurn { get; set; }

		[MusicXmlContent("inverted-turn")]
		public InvertedTurn InvertedTurn { get; set; }

		[MusicXmlContent("delayed-inverted-turn")]
		public DelayedInvertedTurn DelayedInvertedTurn { get; set; }

		[MusicXmlContent("vertical-turn")]
		public VerticalTurn VerticalTurn { get; set; }

		[MusicXmlContent("inverted-vertical-turn")]
		public InvertedVerticalTurn InvertedVerticalTurn { get; set; }

		[MusicXmlContent("shake")]
		public Shake Shake { get; set; }

		[MusicXmlContent("wavy-line")]
		public WavyLine WavyLine { get; set; }

		[MusicXmlContent("mordent")]
		public Mordent Mordent { get; set; }

		[MusicXmlContent("inverted-mordent")]
		public InvertedMordent InvertedMordent { get; set; }

		[MusicXmlContent("schleifer")]
		public Schleifer Schleifer { get; set; }

		[MusicXmlContent("tremolo")]
		public Tremolo Tremolo { get; set; }

		[MusicXmlContent("haydn")]
		public Haydn Haydn { get; set; }

		[MusicXmlContent("other-ornament")]
		public OtherOrnament OtherOrnament { get; set; }

		/// <summary>
		/// Id is the only attribute on this element, and every other member is child content.
		/// </summary>
		[MusicXmlAttribute("id")]
		[ApiDocs("Specifies an ID that is unique to the entire document.")]
		public string Id { get; set; }

		/// <summary>
		/// Starts as an empty list, so a new instance can be added to or iterated without a null
		/// check, but the public setter still allows replacing it with null.
		/// </summary>
		[MusicXmlContent("accidental-mark")]
		public List<AccidentalMark> AccidentalMark { get; set; } = new List<AccidentalMark>();
	}
}
