using Veldetro.Core.Grading.DrillDowns;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings;

/// <summary>
/// What one step of grading changed: notes hit, notes missed (or, waiting for the player, still
/// awaited) and extra presses, with the streak, the notes passed so far and the measures touched.
/// </summary>
public class IncrementalGrade
{
    public GradedAttempt Attempt { get; }
    public IncrementalGrade Previous { get; }
    public List<GradedNote> HitNotes { get; } = new();
    public List<GradedNote> MissedNotes { get; } = new();
    /// <summary>Each extra press with the mark it counted against.</summary>
    public Dictionary<PlayedNote, GradedMark> ExtraNotes { get; } = new();
    public List<PlayedNote> BassNotes { get; } = new();
    public List<GradedNote> PendingNotes { get; private set; } = new();
    public List<GradedNote> PastNotes { get; private set; } = new();
    public int Streak { get; private set; }
    public MeasureRange MeasureRange { get; private set; }
    public Hint Hint { get; } = new();
    public DrillDown DrillDown { get; private set; }

    /// <summary>The beats of the marks the grade touched (hit, missed or extra), -1 when none.</summary>
    public long BeatNumber => TouchedMarks.Select(m => m.BeatNumber).DefaultIfEmpty(-1).Min();
    public long BeatEnd => TouchedMarks.Select(m => m.GetBeatEndNumber()).DefaultIfEmpty(-1).Max();

    private IEnumerable<Songs.Scores.Mark> TouchedMarks =>
        HitNotes.Concat(MissedNotes).Select(n => n.Mark).Concat(ExtraNotes.Values).Select(m => m.ExpectedMark).Where(m => m != null);

    private bool _isMiss;

    public IncrementalGrade(GradedAttempt attempt, IncrementalGrade previous = null)
    {
        Attempt = attempt;
        Previous = previous;
    }

    public void AddHitNote(GradedNote note) => HitNotes.Add(note);

    /// <summary>A played bass note of the chord, which counts neither as hit nor as extra.</summary>
    public void AddBassNote(PlayedNote note) => BassNotes.Add(note);

    /// <summary>Notes not hit; when it is a miss they count as missed and end the streak (none missed ends nothing).</summary>
    public void AddMissedNotes(bool isMiss, params GradedNote[] notes)
    {
        _isMiss |= isMiss && notes.Length > 0;
        MissedNotes.AddRange(notes);
        if (isMiss) foreach (var n in notes) n.IsMissed = true;
    }

    /// <summary>
    /// Counts each extra press against the mark at or before the current beat nearest its pitch,
    /// then sets the streak (hits add to it; a miss or an extra ends it), the notes pending and
    /// passed, the measures touched, the hint and the drill-down.
    /// </summary>
    public IncrementalGrade Compile(params PlayedNote[] extraNotes)
    {
        var timer = Attempt.Timer;
        var marks = Attempt.AllMarks;
        foreach (var note in extraNotes)
        {
            var at = marks.Where(m => m.ExpectedMark.BeatNumber <= timer.CurrentBeat).Select(m => m.ExpectedMark.BeatNumber).DefaultIfEmpty(-1).Max();
            var mark = marks.Where(m => m.ExpectedMark.BeatNumber == at || at < 0)
                .OrderBy(m => m.GradedNotes.Select(n => Math.Abs(n.ExpectedSemitone - note.Semitone)).DefaultIfEmpty(int.MaxValue).Min())
                .FirstOrDefault();
            if (mark == null) continue;
            mark.AddExtraNote(note);
            ExtraNotes[note] = mark;
        }

        Streak = _isMiss || ExtraNotes.Any() ? 0 : (Previous?.Streak ?? 0) + HitNotes.Count;
        PendingNotes = timer.PendingNotes.ToList();
        PastNotes = (Previous?.PastNotes ?? []).Concat(HitNotes).Concat(_isMiss ? MissedNotes : [])
            .Distinct().OrderBy(n => n.BeatNumber).ToList();
        var measures = HitNotes.Concat(MissedNotes).Select(n => n.Mark.Measure.MeasureIndex)
            .Concat(ExtraNotes.Values.Select(m => m.Measure.MeasureIndex)).DefaultIfEmpty(timer.CurrentMeasureIndex).ToList();
        MeasureRange = new MeasureRange(measures.Min(), measures.Max());
        Hint.CompileGrade(this);
        DrillDown = new DrillDown(Attempt, MeasureRange, _isMiss && MissedNotes.Count >= DrillDown.MissesToDrill && Attempt.DrillDown == null ? GradingGroup.Notes : GradingGroup.None);
        return this;
    }

    public override string ToString() => $"<Grade hit {HitNotes.Count} missed {MissedNotes.Count} extra {ExtraNotes.Count} streak {Streak} {MeasureRange}>";
}

/// <summary>What to show the player: the notes while some are missed or wrong.</summary>
public class Hint
{
    /// <summary>Seconds a hint stays up after the grade that raised it.</summary>
    public const decimal ShowSeconds = 2;

    private decimal _shown;

    public GradingGroup Group { get; private set; }

    public void CompileGrade(IncrementalGrade grade)
    {
        Group = grade.MissedNotes.Any(n => !n.IsHit) || grade.ExtraNotes.Any() ? GradingGroup.Notes : GradingGroup.None;
        _shown = 0;
    }

    /// <summary>Counts the seconds the hint has been up; what it still shows, none once its time is over.</summary>
    public GradingGroup AddTime(decimal seconds)
    {
        _shown += seconds;
        if (_shown > ShowSeconds) Group = GradingGroup.None;
        return Group;
    }
}
