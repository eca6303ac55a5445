/*
 * Maps an MEI accid element's attributes to nullable string properties by tag name, keeping each
 * value as the raw text.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated;

public class MeiAccid : MeiXml
{
    [MusicXmlAttribute("accid")]
    public string? AccidAttr { get; set; }

    [MusicXmlAttribute("func")]
    public string? FuncAttr { get; set; }

    /// <summary>
    /// The dotted name accid.ges is bound through the tag string, not the property name.
    /// </summary>
    [MusicXmlAttribute("accid.ges")]
    public string? AccidGesAttr { get; set; }

    [MusicXmlAttribute("enclose")]
    public string? EncloseAttr { get; set; }

    [MusicXmlAttribute("place")]
    public string? PlaceAttr { get; set; }
}
