/*
 * Holds a key-signature alteration in a non-nullable decimal, so fractional values such as -0.5
 * fit and an unset value reads as 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

[ Serializable ]
public class KeyAlter : MXml
{
    [MusicXmlContent("#text")]
    public decimal Value { get; set; }
}
