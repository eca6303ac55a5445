/*
 * Binds a metronome mark. Beat units and their dots sit in separate lists, so a dotted quarter
 * equals quarter gives two units and one dot, with nothing here showing which unit owns the dot.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

/// <summary>A metronome mark, such as a quarter note = 120.</summary>
public class Metronome : MXml
{
    [MusicXmlContent("beat-unit")]
    [ApiDocs("The note type of the beat; a second one gives a note-equals-note change.")]
    public List<BeatUnit> BeatUnit { get; set; } = new List<BeatUnit>();

    [MusicXmlContent("beat-unit-dot")]
    [ApiDocs("Dots on the beat unit.")]
    public List<BeatUnitDot> BeatUnitDot { get; set; } = new List<BeatUnitDot>();

    /// <summary>
    /// Expect null for a note-equals-note mark, which carries a second beat unit in place of a
    /// tempo.
    /// </summary>
    [MusicXmlContent("per-minute")]
    [ApiDocs("Beats per minute.")]
    public PerMinute PerMinute { get; set; }
}
