using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The number of normal notes whose time a tuplet takes, such as 2 in a triplet.</summary>
public class NormalNotes : MXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("How many normal notes the tuplet replaces.")]
    public uint Value { get; set; }
}
