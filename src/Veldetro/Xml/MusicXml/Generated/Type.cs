/*
 * Holds the type text of a note and its size attribute. Inside this namespace the name Type binds
 * to this class before the System.Type brought in by using System, so code here that needs
 * System.Type must qualify it.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	public class Type : MXml
{
[MusicXmlContent("#text")]
public string Value { get; set; }
[MusicXmlAttribute("size")]
[ApiDocs("Indicates full, cue, grace-cue, or large size. If not specified, the value is full for regular notes, grace-cue for notes that contain both &lt;grace&gt; and &lt;cue&gt; elements, and cue for notes that contain either a &lt;cue&gt; or a &lt;grace&gt; element, but not both.")]
public string Size { get; set; }
	}
}
