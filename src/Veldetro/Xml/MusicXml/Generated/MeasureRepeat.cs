using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Starts or stops a run of measures that repeat the previous ones.</summary>
public class MeasureRepeat : MXml
{
    [MusicXmlAttribute("type")]
    [ApiDocs("Start or stop.")]
    public string Type { get; set; }

    [MusicXmlAttribute("slashes")]
    [ApiDocs("The number of slashes in the repeat sign. It is 1 if not specified.")]
    public uint? Slashes { get; set; }
}
