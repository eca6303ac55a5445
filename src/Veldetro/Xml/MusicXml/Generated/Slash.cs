/*
 * Models a MusicXML slash element. It holds a slash-type child, lists of slash dots and excepted
 * voices that start empty, and type, use-dots and use-stems attributes.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class Slash : MXml
{
    /// <summary>
    /// SlashType and Type are non-nullable yet have no initializer, so both stay null after
    /// construction until assigned.
    /// </summary>
    [MusicXmlContent("slash-type")]
    public SlashType SlashType { get; set; }

    [MusicXmlContent("slash-dot")]
    public List<SlashDot> SlashDot { get; set; } =  new List<SlashDot>();

    [MusicXmlContent("except-voice")]
    public List<ExceptVoice> ExceptVoice { get; set; } =  new List<ExceptVoice>();

    [MusicXmlAttribute("type")]
    [ApiDocs("Indicates the starting or stopping point of the section displaying slash notation." )]
    public string Type { get; set; }
    /// <summary>
    /// Null on UseDots or UseStems means the attribute was omitted, which the descriptions treat as
    /// no.
    /// </summary>
    [MusicXmlAttribute("use-dots")]
    [ApiDocs("Indicates whether or not to use dots as well (for instance, with mixed rhythm patterns). The value is no if not specified. This attribute only has effect if use-stems is no." )]
    public bool? UseDots { get; set; }

    [MusicXmlAttribute("use-stems")]
    [ApiDocs("If the slash is on every beat, use-stems is no (the default). To indicate rhythms but not pitches, use-stems is set to yes." )]
    public bool? UseStems { get; set; }
    public Slash(){}
}
