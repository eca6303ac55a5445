/*
 * Describes an MEI application entry: isodate and version attributes as raw strings, plus optional
 * single name and p children.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated;

public class MeiApplication : MeiXml
{
    [MusicXmlAttribute("isodate")]
    public string? IsodateAttr { get; set; }

    [MusicXmlAttribute("version")]
    public string? VersionAttr { get; set; }

    [MusicXmlContent("name")]
    public MeiName? Name { get; set; }

    [MusicXmlContent("p")]
    public MeiP? P { get; set; }
}
