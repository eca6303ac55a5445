using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The mode of a key, such as major or minor.</summary>
public class Mode : MXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("The mode name, such as major, minor or dorian.")]
    public string Value { get; set; }
}
