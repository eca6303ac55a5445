/*
 * Holds the text of a senza-misura element in Value, which is nullable so an empty element can
 * hold no text.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class SenzaMisura : MXml
{
    [MusicXmlContent("#text")]
    public string? Value { get; set; }
    public SenzaMisura(){}
}
