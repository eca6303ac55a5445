using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Moves the position in a measure forward without a note, as an invisible rest.</summary>
public class Forward : MXml
{
    [MusicXmlContent("duration")]
    [ApiDocs("How far to move forward, in divisions.")]
    public Duration Duration { get; set; }
}
