using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The name of a score instrument, such as Piano.</summary>
public class InstrumentName : MXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("The instrument's name.")]
    public string Value { get; set; }
}
