using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Notations attached to a note: ties, slurs, tuplets, ornaments, articulations and the like.</summary>
public class Notations : MXml
{
    [MusicXmlContent("tied", "slur", "tuplet", "glissando", "slide", "ornaments", "technical", "articulations", "dynamics", "fermata", "arpeggiate", "non-arpeggiate", "accidental-mark", "other-notation")]
    [ApiDocs("The notations in document order.")]
    public List<MXml> Children { get; set; } = new List<MXml>();
}
