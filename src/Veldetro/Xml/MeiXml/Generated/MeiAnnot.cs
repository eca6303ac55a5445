/*
 * Holds an MEI annot element: start and end id references, type and subtype as raw attribute
 * strings, at most one date child, and its text content bound through the #text tag.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MeiXml.Generated;

public class MeiAnnot : MeiXml
{
    [MusicXmlAttribute("endid")]
    public string? EndidAttr { get; set; }

    [MusicXmlAttribute("startid")]
    public string? StartidAttr { get; set; }

    [MusicXmlAttribute("subtype")]
    public string? SubtypeAttr { get; set; }

    [MusicXmlAttribute("type")]
    public string? TypeAttr { get; set; }

    [MusicXmlContent("date")]
    public MeiDate? Date { get; set; }

    [MusicXmlContent("#text")]
    public string? TextValue { get; set; }
}
