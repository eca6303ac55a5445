using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.DrillDowns;

/// <summary>A suggestion to practise the measures where notes were missed, focused on a group.</summary>
public class DrillDown
{
    /// <summary>Missed notes in one grade that call for a drill-down.</summary>
    public const int MissesToDrill = 2;
    /// <summary>Times the measures are played at most.</summary>
    public const int MaxRepeats = 3;

    public GradedAttempt Attempt { get; }
    public MeasureRange MeasureRange { get; }
    public GradingGroup FocusGroup { get; }
    public bool IsRequested => FocusGroup != GradingGroup.None;

    public DrillDown(GradedAttempt attempt, MeasureRange measureRange, GradingGroup focusGroup)
    {
        Attempt = attempt;
        MeasureRange = measureRange;
        FocusGroup = focusGroup;
        if (IsRequested) Options = CreateOptions();
    }

    /// <summary>
    /// The attempt at the measures, made when the drill-down is asked for (before the attempt is
    /// trimmed on ending): the attempt's options over their beats, focused on the group,
    /// one time round further than the attempt. A first time round also carries the options to
    /// resume the section afterwards: from the last measure (the one before it when there are
    /// several) to where the section ends.
    /// </summary>
    public GradingOptions Options { get; }

    /// <summary>The measures again after an attempt at them that missed or added notes, up to the repeats allowed; else null.</summary>
    public DrillDown AsRepeat(GradedAttempt attempt)
    {
        var round = attempt.Options.DrillDownAttempt ?? 0;
        var clean = attempt.NotesHit == attempt.NoteCount && attempt.NotesExtra == 0;
        return clean || round + 1 >= MaxRepeats ? null : new DrillDown(attempt, MeasureRange, FocusGroup);
    }

    private GradingOptions CreateOptions()
    {
        var source = Attempt.Options;
        var measures = Attempt.ExpectedScorePart.Staves.SelectMany(s => s.Measures).ToList();
        long BeatOf(long measure) => measures.Where(m => m.Id == measure).Select(m => m.BeatNumber).DefaultIfEmpty(source.BeatStart).Min();
        var end = measures.Where(m => m.Id == MeasureRange.MeasureStop).Select(m => m.GetBeatEndNumber()).DefaultIfEmpty(source.BeatStop).Max();
        var opts = source.CloneOptions().WithBeatRange(new BeatRange(BeatOf(MeasureRange.MeasureStart), end));
        opts.Focus = FocusGroup;
        opts.DrillDownAttempt = source.DrillDownAttempt + 1 ?? 0;
        if (source.DrillDownAttempt == null)
        {
            var resume = BeatOf(MeasureRange.Range > 1 ? MeasureRange.Maximum - 1 : MeasureRange.Maximum);
            opts.ResumeOptions = source.CloneOptions().WithBeatRange(new BeatRange(resume, Math.Max(source.BeatStop, resume + 1)));
            opts.ResumeOptions.IsDrillDownResume = true;
        }
        return opts;
    }

    public override string ToString() => $"<DrillDown {FocusGroup} {MeasureRange}>";
}
