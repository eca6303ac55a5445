/*
 * Models the root of a partwise MusicXML score. It holds optional header children (work, movement
 * number and title, identification, defaults and part list), then credits and parts in lists that
 * start empty, plus a version attribute.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class ScorePartwise : MXml
{
    [MusicXmlContent("work")]
    public Work? Work { get; set; }

    [MusicXmlContent("movement-number")]
    public MovementNumber? MovementNumber { get; set; }

    [MusicXmlContent("movement-title")]
    public MovementTitle? MovementTitle { get; set; }

    [MusicXmlContent("identification")]
    public Identification? Identification { get; set; }

    [MusicXmlContent("defaults")]
    public Defaults? Defaults { get; set; }

    [MusicXmlContent("part-list")]
    public PartList? PartList { get; set; }

    [MusicXmlContent("credit")]
    public List<Credit> Credit { get; set; } =  new List<Credit>();

    /// <summary>
    /// Each entry is one PartPartwise. Its id is expected to match a score-part id inside PartList.
    /// </summary>
    [MusicXmlContent("part")]
    public List<PartPartwise> Part { get; set; } =  new List<PartPartwise>();

    /// <summary>
    /// Stored as a string, so values such as 4.0 are kept exactly as written. Null means no version
    /// was set.
    /// </summary>
    [MusicXmlAttribute("version")]
    [ApiDocs("The version attribute was added in Version 1.1 for the score-partwise and score-timewise documents. It provides an easier way to get version information than through the MusicXML public ID. The default value is 1.0 to make it possible for programs that handle later versions to distinguish earlier version files reliably. Programs that write MusicXML 1.1 or later files should set this attribute." )]
    public string? Version { get; set; }
    public ScorePartwise(){}
}
