/*
 * Models a MusicXML score-instrument element. It has six optional single child elements, each in
 * its own nullable property tagged with the child's element name, plus an id attribute.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class ScoreInstrument : MXml
{
    [MusicXmlContent("instrument-name")]
    public InstrumentName? InstrumentName { get; set; }

    [MusicXmlContent("instrument-abbreviation")]
    public InstrumentAbbreviation? InstrumentAbbreviation { get; set; }

    [MusicXmlContent("instrument-sound")]
    public InstrumentSound? InstrumentSound { get; set; }

    [MusicXmlContent("solo")]
    public Solo? Solo { get; set; }

    [MusicXmlContent("ensemble")]
    public Ensemble? Ensemble { get; set; }

    [MusicXmlContent("virtual-instrument")]
    public VirtualInstrument? VirtualInstrument { get; set; }

    /// <summary>
    /// Unlike the children, Id is non-nullable yet has no initializer, so it stays null after
    /// construction until a value is assigned.
    /// </summary>
    [MusicXmlAttribute("id")]
    [ApiDocs("An identifier for this &lt;score-instrument&gt; that is unique to this document." )]
    public string Id { get; set; }
    public ScoreInstrument(){}
}
