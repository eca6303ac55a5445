/*
 * Holds a MusicXML work's optional number, title and opus children, each bound by its tag name;
 * opus binds to an OpusReference instance.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class Work: MXml
{
    [MusicXmlContent("work-number")]
    public WorkNumber? WorkNumber { get; set; }
    [MusicXmlContent("work-title")]
    public WorkTitle? WorkTitle { get; set; }
    [MusicXmlContent("opus")]
    public OpusReference? Opus { get; set; }
}
