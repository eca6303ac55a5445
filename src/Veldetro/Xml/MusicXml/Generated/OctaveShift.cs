/*
 * Holds the attributes of one MusicXML octave-shift element as plain get/set properties. Each
 * property is linked to its XML attribute name by MusicXmlAttribute, so code that maps attributes
 * by name can fill and read it. The class derives from MXml and also implements IScoreSpanXml,
 * which puts it among the span types whose start and stop are told apart by Type and paired by
 * Number. No logic runs here: values are stored as given, and no range or enumeration check is
 * made.
 */
using System;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public partial class OctaveShift : MXml, IScoreSpanXml
	{
		/// <summary>
		/// Type is a free string rather than an enum, so any text, including an unexpected word, is
		/// kept exactly as assigned.
		/// </summary>
		[MusicXmlAttribute("type")]
		[ApiDocs("Indicates if this is the start, stop, or continuation of the octave shift. The start is specified as a shift up or down from their performed values")]
		public string Type { get; set; }
		[MusicXmlAttribute("color")]
		[ApiDocs("Indicates the color of an element.")]
		public string Color { get; set; }
		/// <summary>
		/// DashLength and SpaceLength are separate nullable decimals, so either can be set without
		/// the other. This class has no line-type property, so nothing here decides whether they
		/// apply.
		/// </summary>
		[MusicXmlAttribute("dash-length")]
		[ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
		public decimal? DashLength { get; set; }
		[MusicXmlAttribute("default-x")]
		[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
		public decimal? DefaultX { get; set; }
		[MusicXmlAttribute("default-y")]
		[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
		public decimal? DefaultY { get; set; }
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
		[MusicXmlAttribute("id")]
		[ApiDocs("Specifies an ID that is unique to the entire document.")]
		public string Id { get; set; }
		/// <summary>
		/// Nullable uint: null means no number was given, which is distinct from an explicit 0, and
		/// being unsigned it cannot hold a negative value.
		/// </summary>
		[MusicXmlAttribute("number")]
		[ApiDocs("Distinguishes multiple octave shifts when they overlap in MusicXML document order.")]
		public uint? Number { get; set; }
		[MusicXmlAttribute("relative-x")]
		[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
		public decimal? RelativeX { get; set; }
		[MusicXmlAttribute("relative-y")]
		[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
		public decimal? RelativeY { get; set; }
		/// <summary>
		/// There is no initializer, so an unset Size stays null rather than becoming 8, and any
		/// caller needing the default must supply it. A two-octave shift is held as 15, not 2.
		/// </summary>
		[MusicXmlAttribute("size")]
		[ApiDocs("8 indicates one octave; 15 indicates two octaves; 22 indicates 3 octaves. The default value is 8.")]
		public uint? Size { get; set; }
		[MusicXmlAttribute("space-length")]
		[ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
		public decimal? SpaceLength { get; set; }
	}

}
