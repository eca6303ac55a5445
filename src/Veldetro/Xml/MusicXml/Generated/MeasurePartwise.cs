/*
 * Binds one measure of a part: number, implicit and non-controlling attributes, and a single mixed
 * Children list that takes all fourteen kinds of music data elements. One list keeps their
 * document order, which matters because backup and forward move the time position relative to the
 * items before them.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>One measure of a part in a partwise score.</summary>
public class MeasurePartwise : MXml
{
    /// <summary>
    /// Parsing it as an integer can fail, so keep it as written.
    /// </summary>
    [MusicXmlAttribute("number")]
    [ApiDocs("The measure number as written; not always an integer.")]
    public string Number { get; set; }

    [MusicXmlAttribute("implicit")]
    [ApiDocs("If yes, the measure is not counted, as with a pickup or a split measure.")]
    public bool? Implicit { get; set; }

    [MusicXmlAttribute("non-controlling")]
    [ApiDocs("If yes, the measure's left barline does not line up across parts.")]
    public bool? NonControlling { get; set; }

    /// <summary>
    /// Callers must test each item's runtime type, such as Forward or MeasureStyle, to learn which
    /// element it came from.
    /// </summary>
    [MusicXmlContent("note", "backup", "forward", "direction", "attributes", "harmony", "figured-bass", "print", "sound", "listening", "barline", "grouping", "link", "bookmark")]
    [ApiDocs("The measure's music data in document order.")]
    public List<MXml> Children { get; set; } = new List<MXml>();
}
