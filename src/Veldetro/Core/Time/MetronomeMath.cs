using System.Globalization;
using System.Text.RegularExpressions;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Xml.MusicXml.Generated;

namespace Veldetro.Core.Time;

public static class MetronomeMath
{
    /// <summary>
    /// The tempo a metronome mark sets, as (beats a minute, quarter notes a beat): "dotted quarter
    /// = 60" gives (60, 1.5). A mark equating two note values ("quarter = dotted quarter") keeps
    /// the pulse: the new beat lasts as long as the old note did. Dots go to the last note value.
    /// Anything else keeps the current tempo.
    /// </summary>
    public static (double, double) GetTempo(Metronome metronome, double bpm, decimal qpb)
    {
        var units = metronome.BeatUnit;
        if (units.Count == 0) return (bpm, (double)qpb);
        var last = units.Count - 1;
        double Quarters(int i) =>
            new NoteLength(BeatFragments.FromString(units[i].Value), (byte)(i == last ? metronome.BeatUnitDot.Count : 0)).Value
            / (double)BeatFragments.MilliBeatsPerQuarter;
        var perMinute = Regex.Match(metronome.PerMinute?.Value ?? "", @"\d+(\.\d+)?");
        if (perMinute.Success) return (double.Parse(perMinute.Value, CultureInfo.InvariantCulture), Quarters(0));
        if (units.Count >= 2) return (bpm * (double)qpb / Quarters(0), Quarters(1));
        return (bpm, (double)qpb);
    }
}
