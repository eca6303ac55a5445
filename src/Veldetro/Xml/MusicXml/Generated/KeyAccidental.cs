/*
 * Holds the accidental for one key-signature entry: the text content in Value and an optional
 * SMuFL glyph name in Smufl, both unchecked strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

[ Serializable ]
public class KeyAccidental : MXml
{
    [MusicXmlContent("#text")]
    public string? Value { get; set; }
    
    [MusicXmlAttribute("smufl")]
    [ApiDocs("Specifies a Standard Music Font Layout (SMuFL) accidental character by its canonical glyph name.")]
    public string? Smufl { get; set; }
}
