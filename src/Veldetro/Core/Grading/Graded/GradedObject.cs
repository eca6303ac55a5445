using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded;

/// <summary>
/// A graded part of an attempt. Accuracy, timing and score are bips (10000 = all); timing attack
/// and release are mean seconds early (positive) or late (negative) of the notes hit.
/// </summary>
public interface IGradedObject
{
    ulong Points { get; set; }
    short Score { get; set; }
    short Accuracy { get; set; }
    short Timing { get; set; }
    decimal TimingAttack { get; set; }
    decimal TimingRelease { get; set; }
    uint NotesHit { get; set; }
    uint NoteCount { get; set; }
    uint NotesExtra { get; set; }
    List<IGradedObject> GradedChildren { get; }

    /// <summary>Extra notes counted against this object itself rather than its children.</summary>
    uint OwnExtraNotes => 0;

    bool IsInRange(IScoreTimeRange range) => true;

    /// <summary>
    /// Sums the children (rolling up first those in the range, or all): counts and points add up,
    /// accuracy is notes hit over notes and extras, timing the mean over all notes (a miss counts
    /// nothing), and the score the mean of accuracy and timing.
    /// </summary>
    void RollupChildren(IScoreTimeRange range = null)
    {
        var children = GradedChildren;
        foreach (var c in children.Where(c => range == null || c.IsInRange(range))) c.RollupChildren(range);
        NoteCount = (uint)children.Sum(c => c.NoteCount);
        NotesHit = (uint)children.Sum(c => c.NotesHit);
        NotesExtra = (uint)children.Sum(c => c.NotesExtra) + OwnExtraNotes;
        Points = (ulong)children.Sum(c => (decimal)c.Points);
        TimingAttack = NotesHit == 0 ? 0 : children.Sum(c => c.TimingAttack * c.NotesHit) / NotesHit;
        TimingRelease = NotesHit == 0 ? 0 : children.Sum(c => c.TimingRelease * c.NotesHit) / NotesHit;
        var total = NoteCount + NotesExtra;
        Accuracy = Bips.FromFraction(total == 0 ? 1 : NotesHit / (double)total);
        Timing = NoteCount == 0 ? Bips.One : (short)(children.Sum(c => c.Timing * (long)c.NoteCount) / NoteCount);
        Score = (short)((Accuracy + Timing) / 2);
    }
}

/// <summary>A graded stretch of the score: the attempt.</summary>
public interface IGradedRange : IGradedObject
{
    BeatRange BeatRange { get; }
    MeasureRange MeasureRange { get; }
}

/// <summary>Which measures a grade touched.</summary>
public interface IScoreTimeRange
{
    MeasureRange MeasureRange { get; }
}

public class ScoreTimeRange : IScoreTimeRange
{
    public IZContext Context { get; }
    public MeasureRange MeasureRange { get; }

    public ScoreTimeRange(IZContext context, MeasureRange measureRange)
    {
        Context = context;
        MeasureRange = measureRange;
    }
}

/// <summary>Where grading is: its beat and its measure.</summary>
public interface ICurrentTime
{
    long CurrentBeat { get; }
    long CurrentMeasureIndex { get; }
}

public abstract class GradedObject : ModelId, IGradedObject
{
    public ulong Points { get; set; }
    public short Score { get; set; }
    public short Accuracy { get; set; }
    public short Timing { get; set; }
    public decimal TimingAttack { get; set; }
    public decimal TimingRelease { get; set; }
    public uint NotesHit { get; set; }
    public uint NoteCount { get; set; }
    public uint NotesExtra { get; set; }
    public abstract List<IGradedObject> GradedChildren { get; }

    protected GradedObject(IZContext context, string id) : base(context, id) { }

    public override string ToString() => $"<{GetType().Name} {Id} {NotesHit}/{NoteCount} +{NotesExtra} S{Score} A{Accuracy} T{Timing} {Points}pts>";
}
