/*
 * Binds a multiple-rest element: the measure count from its text and the use-symbols display flag.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A multi-measure rest spanning several measures.</summary>
public class MultipleRest : MXml
{
    /// <summary>
    /// An unsigned type, so it cannot hold a negative count; a value of 4 shows this measure and
    /// the next three as one rest.
    /// </summary>
    [MusicXmlContent("#text")]
    [ApiDocs("The number of measures the rest spans.")]
    public uint Value { get; set; }

    [MusicXmlAttribute("use-symbols")]
    [ApiDocs("If yes, the rest is drawn with rest symbols instead of an H-bar. It is no if not specified.")]
    public bool? UseSymbols { get; set; }
}
