using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Scores.Changes;

/// <summary>
/// The tempo, meter and beat resolution from a beat on: Bpm beats a minute, each beat Qpb
/// quarter notes long, each quarter note Divisions beat numbers long.
/// </summary>
public class ScoreTempo
{
    public long BeatNumber { get; set; }
    public double Bpm { get; set; } = TuneEnv.BpmDefault;
    public decimal Qpb { get; set; } = 1;
    public long Divisions { get; set; } = 1;
    public TimeSignature TimeSignature { get; set; } = new();

    public decimal QuartersPerMinute => (decimal)Bpm * Qpb;

    public long MeasureBeatDuration => TimeSignature.GetMeasureBeatDuration(Divisions);

    public decimal MeasureTimeDuration => GetTimeDuration(MeasureBeatDuration);

    /// <summary>Seconds that a number of beat numbers take at this tempo.</summary>
    public decimal GetTimeDuration(long beats) => beats * 60m / (Divisions * QuartersPerMinute);

    /// <summary>Beat numbers that pass in the seconds at this tempo.</summary>
    public long GetBeatDuration(decimal seconds) => GetBeatNumber(seconds, QuartersPerMinute, Divisions);

    public long GetBeatNumber(decimal seconds) => GetBeatDuration(seconds);

    public static long GetBeatNumber(decimal seconds, decimal quartersPerMinute, long divisions) =>
        (long)Math.Round(seconds * quartersPerMinute / 60m * divisions);

    public ScoreTempo CloneAt(long beatNumber) => new()
    {
        BeatNumber = beatNumber, Bpm = Bpm, Qpb = Qpb, Divisions = Divisions,
        TimeSignature = new TimeSignature { Numerator = TimeSignature.Numerator, Denominator = TimeSignature.Denominator }
    };

    public override string ToString() => $"<Tempo @{BeatNumber} {Bpm}x{Qpb}q {TimeSignature} /{Divisions}>";
}
