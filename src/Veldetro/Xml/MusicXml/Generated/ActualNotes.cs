using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The number of notes played in a tuplet, such as 3 in a triplet.</summary>
public class ActualNotes : MXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("How many notes of the tuplet fill the time of the normal notes.")]
    public uint Value { get; set; }
}
