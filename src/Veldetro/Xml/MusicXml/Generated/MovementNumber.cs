using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>The number of a movement within a larger work.</summary>
public class MovementNumber : MXml
{
    [MusicXmlContent("#text")]
    [ApiDocs("The movement number as written.")]
    public string Value { get; set; }
}
