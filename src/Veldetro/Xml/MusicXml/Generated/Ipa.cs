/*
 * Carries the text content of a MusicXML ipa element in Value, with no attributes and no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

[ Serializable ]
public class Ipa : MXml
{
    [MusicXmlContent("#text")]
    public string? Value { get; set; }
}
