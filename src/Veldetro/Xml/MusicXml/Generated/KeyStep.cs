/*
 * Holds the note step for one key-signature entry as a string, and prints it as a Step tag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

[ Serializable ]
public class KeyStep : MXml
{
    [MusicXmlContent("#text")]
    public string? Value { get; set; }

    /// <summary>
    /// This is used when Key.ToString joins its children; a null Value gives
    /// "&lt;Step&gt;&lt;/Step&gt;".
    /// </summary>
    public override string ToString() => $"<Step>{Value}</Step>";
}
