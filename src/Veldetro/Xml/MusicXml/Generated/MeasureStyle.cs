/*
 * Binds a measure-style element with one property per display kind; readers find which kind
 * applies by checking which of the four properties is non-null.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>Special measure display: a multi-measure rest, a measure or beat repeat, or slashes.</summary>
public class MeasureStyle : MXml
{
    [MusicXmlContent("multiple-rest")]
    [ApiDocs("A multi-measure rest.")]
    public MultipleRest MultipleRest { get; set; }

    /// <summary>
    /// A start value opens the repeated run and a later stop closes it.
    /// </summary>
    [MusicXmlContent("measure-repeat")]
    [ApiDocs("A measure repeat.")]
    public MeasureRepeat MeasureRepeat { get; set; }

    [MusicXmlContent("beat-repeat")]
    [ApiDocs("A beat repeat.")]
    public BeatRepeat BeatRepeat { get; set; }

    [MusicXmlContent("slash")]
    [ApiDocs("Slash notation in place of notes.")]
    public Slash Slash { get; set; }
}
