/*
 * Holds the note-type text of a slash-type element, such as quarter, in Value.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class SlashType : MXml
{
    [MusicXmlContent("#text")]
    public string Value { get; set; }
    public SlashType(){}
}
