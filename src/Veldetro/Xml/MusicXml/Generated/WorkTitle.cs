/*
 * Holds a work-title element's text content as a nullable Value.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class WorkTitle: MXml

{
    /// <summary>
    /// WorkTitle value.
    /// </summary>
    [MusicXmlContent("#text")]
    public string? Value { get; set; }
}
