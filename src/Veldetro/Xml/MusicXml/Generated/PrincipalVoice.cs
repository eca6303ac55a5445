#pragma warning disable 1591
using System;
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	/// <summary>
	/// MusicXML v4.0
	/// </summary>
	public class PrincipalVoice : Veldetro.Xml.MusicXml.BaseClasses.MXml
	{
		/// <summary>
		/// The principal-voice element represents principal and secondary voice tablature notations, also used for analysis of other notations.<br><br>Whether used directly for tablature or indirectly for analysis, the representation is format neutral. The voice is designated using Roman numerals for principal voices and Arabic numerals for secondary voices.  Typically principal voice I is the highest voice and secondary voice 1 is the highest secondary voice. The voice element should be used for other score elements such as notes.
		/// </summary>
		[MusicXmlContent("#text")]
		public string Value { get; set; }


		/// <summary>
		/// Indicates the type of symbol used. When used for analysis separate from any printed score markings, it should be set to none. Otherwise if the type is stop it should be set to plain.
		/// </summary>
		[MusicXmlAttribute("symbol")]
		[ApiDocs("Indicates the type of symbol used. When used for analysis separate from any printed score markings, it should be set to none. Otherwise if the type is stop it should be set to plain.")]
		public string Symbol { get; set; }


		/// <summary>
		/// Indicates if this is the start or stop of the principal voice.
		/// </summary>
		[MusicXmlAttribute("type")]
		[ApiDocs("Indicates if this is the start or stop of the principal voice.")]
		public string Type { get; set; }


		/// <summary>
		/// Indicates the color of an element.
		/// </summary>
		[MusicXmlAttribute("color")]
		[ApiDocs("Indicates the color of an element.")]
		public string Color { get; set; }


		/// <summary>
		/// Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.
		/// </summary>
		[MusicXmlAttribute("default-x")]
		[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
		public decimal? DefaultX { get; set; }


		/// <summary>
		/// Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.
		/// </summary>
		[MusicXmlAttribute("default-y")]
		[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
		public decimal? DefaultY { get; set; }


		/// <summary>
		/// A comma-separated list of font names.
		/// </summary>
		[MusicXmlAttribute("font-family")]
		[ApiDocs("A comma-separated list of font names.")]
		public string FontFamily { get; set; }


		/// <summary>
		/// One of the CSS sizes or a numeric point size.
		/// </summary>
		[MusicXmlAttribute("font-size")]
		[ApiDocs("One of the CSS sizes or a numeric point size.")]
		public string FontSize { get; set; }


		/// <summary>
		/// Normal or italic style.
		/// </summary>
		[MusicXmlAttribute("font-style")]
		[ApiDocs("Normal or italic style.")]
		public string FontStyle { get; set; }


		/// <summary>
		/// Normal or bold weight.
		/// </summary>
		[MusicXmlAttribute("font-weight")]
		[ApiDocs("Normal or bold weight.")]
		public string FontWeight { get; set; }


		/// <summary>
		/// In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.
		/// </summary>
		[MusicXmlAttribute("halign")]
		[ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
		public string Halign { get; set; }


		/// <summary>
		/// Specifies an ID that is unique to the entire document.
		/// </summary>
		[MusicXmlAttribute("id")]
		[ApiDocs("Specifies an ID that is unique to the entire document.")]
		public string Id { get; set; }


		/// <summary>
		/// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
		/// </summary>
		[MusicXmlAttribute("relative-x")]
		[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
		public decimal? RelativeX { get; set; }


		/// <summary>
		/// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
		/// </summary>
		[MusicXmlAttribute("relative-y")]
		[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
		public decimal? RelativeY { get; set; }


		/// <summary>
		/// Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.
		/// </summary>
		[MusicXmlAttribute("valign")]
		[ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
		public string Valign { get; set; }

    }
}
#pragma warning restore 1591
