using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded;

/// <summary>
/// Where grading stands and which notes may be played now. Waiting for the player, it stands at
/// the first beat from the given one that has notes, or past it when the timer it replaces stood
/// there (the notes were played); the notes of that beat are pending. In time, it stands at the
/// beat of the time, and the notes whose hit window holds the time are pending.
/// </summary>
public class GradeTimer : ICurrentTime
{
    public long CurrentBeat { get; }
    public decimal CurrentTime { get; }
    public long CurrentMeasureIndex { get; }
    public decimal NextBeatChangeTime { get; }
    public List<GradedNote> PendingNotes { get; }
    /// <summary>Presses made while waiting at this beat.</summary>
    public List<PlayedNote> PressedNotes { get; } = new();
    public ScoreChunk CurrentChunk { get; }
    /// <summary>The current beat kept within the attempt's beats (during the count-in, its first).</summary>
    public long CurrentBeatBounded => Math.Clamp(CurrentBeat, _opts.BeatStart, Math.Max(_opts.BeatStart, _opts.BeatStop));
    public ScoreTempo CurrentTempo => _part.GetTempoAtBeatNumber(CurrentBeat);
    public KeySignature CurrentKeySignature => _part.GetKeySignature(CurrentBeat);
    /// <summary>The graded measures (one a staff) the current beat is in.</summary>
    public List<GradedMeasure> CurrentMeasures { get; }
    /// <summary>The pending notes by their mark.</summary>
    public Dictionary<GradedMark, List<GradedNote>> PendingMarks => PendingNotes.GroupBy(n => n.Mark).ToDictionary(g => g.Key, g => g.ToList());

    private readonly ScorePart _part;
    private readonly GradingOptions _opts;

    public GradeTimer(GradedAttempt attempt, List<GradedStaff> staves, GradingOptions opts, long beat, decimal time, GradeTimer prior)
    {
        var part = _part = attempt.ExpectedScorePart;
        _opts = opts;
        var notes = staves.SelectMany(s => s.GradedMeasures).SelectMany(m => m.GradedMarks).SelectMany(m => m.GradedNotes).ToList();
        CurrentTime = time;
        if (opts.WaitForMe)
        {
            var advance = prior != null && prior.CurrentBeat == beat;
            var next = notes.Where(n => advance ? n.BeatNumber > beat : n.BeatNumber >= beat).Select(n => n.BeatNumber).DefaultIfEmpty(-1).Min();
            CurrentBeat = next < 0 ? Math.Max(beat, opts.BeatStop) : next;
            PendingNotes = notes.Where(n => n.BeatNumber == CurrentBeat).ToList();
        }
        else
        {
            CurrentBeat = beat;
            PendingNotes = notes.Where(n => n.IsInHitWindow(time)).ToList();
        }
        CurrentMeasureIndex = part.PrimaryStaff?.Measures.LastOrDefault(m => m.BeatNumber <= CurrentBeat)?.Id ?? 0;
        CurrentMeasures = staves.SelectMany(s => s.GradedMeasures).Where(m => m.MeasureIndex == CurrentMeasureIndex).ToList();
        NextBeatChangeTime = part.GetTimeOfBeatNumber(CurrentBeat + 1);
        CurrentChunk = part.Segments.SelectMany(s => s.Chunks).FirstOrDefault(c => c.ContainsBeatNumber(CurrentBeat));
    }

    /// <summary>
    /// Hits the unhit pending note of the press's pitch nearest its time, setting the press's
    /// offset; null when none matches.
    /// </summary>
    public Tuple<GradedMark, GradedNote> GradeNote(PlayedNote note, int streak)
    {
        var match = PendingNotes.Where(n => !n.IsHit && n.Matches(note))
            .OrderBy(n => Math.Abs(n.ExpectedAttackTime - note.TimeStart)).FirstOrDefault();
        if (match == null) return null;
        note.Off = match.ExpectedAttackTime - note.TimeStart;
        match.Grade(note, streak);
        return Tuple.Create(match.Mark, match);
    }
}
