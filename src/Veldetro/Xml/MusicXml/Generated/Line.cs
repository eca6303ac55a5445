using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The staff line a clef sits on.</summary>
public class Line : MXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("Staff line number, counted from the bottom line as 1.")]
    public int Value { get; set; }
}
