using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The kind of chord in a harmony, such as major or dominant.</summary>
public class Kind : MXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("The chord kind, such as major, minor-seventh or other.")]
    public string Value { get; set; }

    [MusicXmlAttribute("text")]
    [ApiDocs("How the kind is written in the chord symbol, such as m7.")]
    public string Text { get; set; }
}
