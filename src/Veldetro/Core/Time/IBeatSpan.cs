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

    public static BeatRange GetBeatRange(this IBeatSpan span) => new(span.BeatNumber, span.BeatDuration);
}

/// <summary>A stretch of beats: a start and a duration.</summary>
public class BeatRange : IBeatSpan
{
    public long BeatNumber { get; }
    public long BeatDuration { get; }
    public long Minimum => BeatNumber;
    public long Maximum => BeatNumber + BeatDuration;

    public BeatRange(long beatNumber, long beatDuration = 0)
    {
        BeatNumber = beatNumber;
        BeatDuration = beatDuration;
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

    public bool ContainsValue(long measure) => measure >= MeasureStart && measure <= MeasureStop;

    public override string ToString() => $"[m{MeasureStart}-m{MeasureStop}]";
}
