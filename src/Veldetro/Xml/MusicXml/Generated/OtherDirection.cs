/*
 * Holds an other-direction element: its text in Value plus attributes for color, position, fonts,
 * alignment, print-object, id and smufl. Unlike the note-level classes nearby, its default-x
 * origin is the start of the measure. It adds halign, valign and print-object but has no placement
 * property. All values are stored as given, with no defaults filled in.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Serialization; using MessagePack;using IZ.Core.Logging;using IZ.Core.Data.Attributes;using IZ.Core.Extensions; using System; using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
	public partial class OtherDirection : MXml
	{
		/// <summary>
		/// Value is the element's text node, and it is null until assigned.
		/// </summary>
		[MusicXmlContent("#text")]
		public string Value { get; set; }
		[MusicXmlAttribute("color")]
		[ApiDocs("Indicates the color of an element.")]
		public string Color { get; set; }
		/// <summary>
		/// Here x is measured from the measure start or the system start, not from a note, so the
		/// same number places this element differently than in Open.
		/// </summary>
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
		/// <summary>
		/// Halign has no initializer. The ApiDocs text ties an absent halign to a justify value,
		/// but this class has no Justify property, so any fallback must happen outside it.
		/// </summary>
		[MusicXmlAttribute("halign")]
		[ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
		public string Halign { get; set; }
		/// <summary>
		/// Id is a plain string, and uniqueness across the document is not enforced here.
		/// </summary>
		[MusicXmlAttribute("id")]
		[ApiDocs("Specifies an ID that is unique to the entire document.")]
		public string Id { get; set; }
		/// <summary>
		/// PrintObject is nullable, so not specified (null), which the ApiDocs text treats as yes,
		/// stays distinct from an explicit false; code must not read null as false.
		/// </summary>
		[MusicXmlAttribute("print-object")]
		[ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
		public bool? PrintObject { get; set; }
		[MusicXmlAttribute("relative-x")]
		[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
		public decimal? RelativeX { get; set; }
		[MusicXmlAttribute("relative-y")]
		[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
		public decimal? RelativeY { get; set; }
		[MusicXmlAttribute("smufl")]
		[ApiDocs("Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
		public string Smufl { get; set; }
		/// <summary>
		/// Valign is free text, so values outside top, middle, bottom and baseline are kept
		/// unchanged.
		/// </summary>
		[MusicXmlAttribute("valign")]
		[ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
		public string Valign { get; set; }
	}
}
