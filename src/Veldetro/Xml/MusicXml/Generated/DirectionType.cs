/*
 * Models one direction-type element as a plain object whose properties are tagged with the element
 * and attribute names they map to. Each single-valued child kind is a reference that stays null
 * until assigned. Dynamics and Percussion are lists created empty. Rehearsal, segno, coda, words
 * and symbol share one list typed as the common base class.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated {
public class DirectionType : MXml {
    /// <summary>
    /// Null means no wedge; assigning again replaces the previous one rather than adding a second.
    /// </summary>
    [MusicXmlContent(new string[]{@"wedge"})]
    public Wedge Wedge { get; set; }

    /// <summary>
    /// Starts as an empty list, so callers can add without a null check unless someone assigns
    /// null.
    /// </summary>
    [MusicXmlContent(new string[]{@"dynamics"})]
    public List<Dynamics> Dynamics { get; set; } = new List<Dynamics>();

    [MusicXmlContent(new string[]{@"dashes"})]
    public Dashes Dashes { get; set; }

    [MusicXmlContent(new string[]{@"bracket"})]
    public Bracket Bracket { get; set; }

    [MusicXmlContent(new string[]{@"pedal"})]
    public Pedal Pedal { get; set; }

    [MusicXmlContent(new string[]{@"metronome"})]
    public Metronome Metronome { get; set; }

    [MusicXmlContent(new string[]{@"octave-shift"})]
    public OctaveShift OctaveShift { get; set; }

    [MusicXmlContent(new string[]{@"harp-pedals"})]
    public HarpPedals HarpPedals { get; set; }

    [MusicXmlContent(new string[]{@"damp"})]
    public Damp Damp { get; set; }

    [MusicXmlContent(new string[]{@"damp-all"})]
    public DampAll DampAll { get; set; }

    [MusicXmlContent(new string[]{@"eyeglasses"})]
    public Eyeglasses Eyeglasses { get; set; }

    [MusicXmlContent(new string[]{@"string-mute"})]
    public StringMute StringMute { get; set; }

    [MusicXmlContent(new string[]{@"scordatura"})]
    public Scordatura Scordatura { get; set; }

    [MusicXmlContent(new string[]{@"image"})]
    public Image Image { get; set; }

    [MusicXmlContent(new string[]{@"principal-voice"})]
    public PrincipalVoice PrincipalVoice { get; set; }

    [MusicXmlContent(new string[]{@"accordion-registration"})]
    public AccordionRegistration AccordionRegistration { get; set; }

    /// <summary>
    /// Starts empty like Dynamics, and its entries keep the order they were added in.
    /// </summary>
    [MusicXmlContent(new string[]{@"percussion"})]
    public List<Percussion> Percussion { get; set; } = new List<Percussion>();

    [MusicXmlContent(new string[]{@"staff-divide"})]
    public StaffDivide StaffDivide { get; set; }

    [MusicXmlContent(new string[]{@"other-direction"})]
    public OtherDirection OtherDirection { get; set; }

    [MusicXmlAttribute(new string[] {"id"})]
    [ApiDocs(@"Specifies an ID that is unique to the entire document.")]
    public string Id { get; set; }

    /// <summary>
    /// One tag lists five names, so entries of different kinds sit together in the order they were
    /// added. Readers must test each item's runtime type before using it.
    /// </summary>
    [MusicXmlContent(new string[]{@"rehearsal", @"segno", @"coda", @"words", @"symbol", })]
    public List<MXml> Children { get; set; } = new List<MXml>();

}
}
