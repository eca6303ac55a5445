/*
 * Holds the unsigned integer text content of a MusicXML second element in Value.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class Second : MXml
{
    [MusicXmlContent("#text")]
    public uint Value { get; set; }
    public Second(){}
}
