using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A second time signature shown alongside the main one, as in 6/8 (3/4).</summary>
public class Interchangeable : MXml
{
    [MusicXmlContent("time-relation", "beats", "beat-type")]
    [ApiDocs("The relation, beats and beat types of the second signature, in document order.")]
    public List<MXml> Children { get; set; } = new List<MXml>();
}
