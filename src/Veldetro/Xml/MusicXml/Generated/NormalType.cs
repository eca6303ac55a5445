using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The note type of the normal notes in a time modification.</summary>
public class NormalType : MXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("A note type such as eighth or quarter.")]
    public string Value { get; set; }
}
