/*
 * Holds a work-number element's text content as Value.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class WorkNumber: MXml

{
    [MusicXmlContent("#text")]
    public string? Value { get; set; }
}
