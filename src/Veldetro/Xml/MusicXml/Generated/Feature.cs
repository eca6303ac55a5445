/*
 * Models a MusicXML feature element: its text body goes in Value and its free-form type attribute
 * in Type, and both are null until set.
 */
#nullable disable

namespace Veldetro.Xml.MusicXml.Generated;

using IZ.Core.Data.Attributes;
using System;
using Veldetro.Xml.MusicXml.BaseClasses;

public class Feature :MXml
{
[MusicXmlContent( "#text" )]
public	string Value {get;set;}

[MusicXmlAttribute("type")]
[ApiDocs("Represents the type of the feature. This type is flexible to allow for different analyses.")]
public	string Type {get;set;}
}
