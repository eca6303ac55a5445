/*
 * Models a MusicXML tuplet notation: two optional child elements describe the actual and normal
 * note groups, and attributes cover start or stop, bracket, numbering, display and position.
 * TupletActual and TupletNormal share one shape through ITupletActualNormalXml, so code can read
 * either side the same way. Nothing here checks that a start has a matching stop, and that pairing
 * rests only on Type and Number as read.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class Tuplet : MXml
{
/// <summary>
/// Null when the child element is absent. The two children are read as a pair, actual notes played
/// in the time of normal notes, for example 3 actual against 2 normal for a triplet.
/// </summary>
[MusicXmlContent("tuplet-actual")]
public TupletActual TupletActual { get; set; }
[MusicXmlContent("tuplet-normal")]
public TupletNormal TupletNormal { get; set; }
/// <summary>
/// Plain text, so values other than start and stop are kept without a check.
/// </summary>
[MusicXmlAttribute("type")]
[ApiDocs("Indicates if this is the start or stop of the tuplet.")]
public string Type { get; set; }
/// <summary>
/// A nullable bool, so a null keeps the unspecified case apart from an explicit no.
/// </summary>
[MusicXmlAttribute("bracket")]
[ApiDocs("Indicates the presence of a bracket. If unspecified, the result is implementation-dependent.")]
public bool? Bracket { get; set; }
[MusicXmlAttribute("default-x")]
[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
public decimal? DefaultX { get; set; }
[MusicXmlAttribute("default-y")]
[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
public decimal? DefaultY { get; set; }
[MusicXmlAttribute("id")]
[ApiDocs("Specifies an ID that is unique to the entire document.")]
public string Id { get; set; }
[MusicXmlAttribute("line-shape")]
[ApiDocs("Used to specify whether the bracket is straight or in the older curved or slurred style. It is straight if not specified.")]
public string LineShape { get; set; }
/// <summary>
/// An unsigned type, so a negative number cannot be held. Null means no number was given, which
/// leaves nested tuplets without a label to tell them apart.
/// </summary>
[MusicXmlAttribute("number")]
[ApiDocs("Distinguishes nested tuplets.")]
public uint? Number { get; set; }
[MusicXmlAttribute("placement")]
[ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
public string Placement { get; set; }
[MusicXmlAttribute("relative-x")]
[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
public decimal? RelativeX { get; set; }
[MusicXmlAttribute("relative-y")]
[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
public decimal? RelativeY { get; set; }
/// <summary>
/// Both display choices are free text, and their documented defaults, actual and none, are not
/// filled in, so a null must be read as those defaults.
/// </summary>
[MusicXmlAttribute("show-number")]
[ApiDocs("Used to display either the number of actual notes, the number of both actual and normal notes, or neither. It is actual if not specified.")]
public string ShowNumber { get; set; }
[MusicXmlAttribute("show-type")]
[ApiDocs("Used to display either the actual type, both the actual and normal types, or neither. It is none if not specified.")]
public string ShowType { get; set; }
	}
}
