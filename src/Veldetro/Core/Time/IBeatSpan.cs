namespace Veldetro.Core.Time;

/// <summary>Something that starts at a beat and lasts a number of beats (in divisions).</summary>
public interface IBeatSpan
{
    long BeatNumber { get; }
    long BeatDuration { get; }
}

public static class BeatSpans
{
    public static long GetBeatEndNumber(this IBeatSpan span) => span.BeatNumber + span.BeatDuration;

    /// <summary>The start beat is inside, the end beat is not.</summary>
    public static bool ContainsBeatNumber(this IBeatSpan span, long beat) =>
        beat >= span.BeatNumber && beat < span.GetBeatEndNumber();

    /// <summary>Whether the other span starts inside this one.</summary>
    public static bool ContainsBeatNumber(this IBeatSpan span, IBeatSpan other) => span.ContainsBeatNumber(other.BeatNumber);

    /// <summary>Whether the two share a beat: one starts inside the other (a span of no beats is at its beat).</summary>
    public static bool OverlapsWithBeatRange(this IBeatSpan span, IBeatSpan range) =>
        span.ContainsBeatNumber(range.BeatNumber) || range.ContainsBeatNumber(span.BeatNumber);

    public static BeatRange GetBeatRange(this IBeatSpan span) => new(span.BeatNumber, span.GetBeatEndNumber());
}

/// <summary>A beat span drawn as one piece (a measure on its staff).</summary>
public interface IConstrainedBeatSpan : IBeatSpan { }

/// <summary>A stretch of beats from a first beat up to (not including) an end beat.</summary>
public class BeatRange : IBeatSpan
{
    public long Minimum { get; }
    public long Maximum { get; }
    public long BeatNumber => Minimum;
    public long BeatDuration => Maximum - Minimum;

    /// <summary>Without an end, the one beat.</summary>
    public BeatRange(long minimum, long? maximum = null)
    {
        Minimum = minimum;
        Maximum = maximum ?? minimum + 1;
    }

    public bool ContainsBeat(long beat) => this.ContainsBeatNumber(beat);

    public bool ContainsBeat(IBeatSpan span) => ContainsBeat(span.BeatNumber);

    public override string ToString() => $"[{BeatNumber}+{BeatDuration}]";
}

/// <summary>The first and last measure of a stretch, both included.</summary>
public class MeasureRange
{
    public long MeasureStart { get; }
    public long MeasureStop { get; }

    public MeasureRange(long measureStart, long measureStop)
    {
        MeasureStart = measureStart;
        MeasureStop = measureStop;
    }

    public long Maximum => MeasureStop;

    /// <summary>How many measures: 4 to 7 is 4.</summary>
    public long Range => MeasureStop - MeasureStart + 1;

    public bool ContainsValue(long measure) => measure >= MeasureStart && measure <= MeasureStop;

    /// <summary>Counted from 1: "Measure 3", "Measures 1-4".</summary>
    public string GetDescription() => Range == 1 ? $"Measure {MeasureStart + 1}" : $"Measures {MeasureStart + 1}-{MeasureStop + 1}";

    public override string ToString() => $"[m{MeasureStart}-m{MeasureStop}]";
}
