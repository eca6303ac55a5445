using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Patterns;

/// <summary>Notes given as semitones above a root, rising or falling.</summary>
public interface IIntervalPattern
{
    bool IsAscending { get; }
    List<short> SemitoneIntervals { get; }
}

/// <summary>A run of marks in a staff that plays one chord.</summary>
public class ScorePatternMatch : TransientObject
{
    public NoteProperName RootNote { get; }
    public MusicInterval Interval { get; }
    public SongKeyMode Mode { get; }
    public double Score { get; }
    public List<Mark> Marks { get; }
    /// <summary>The melody this match was claimed by, if any.</summary>
    public MelodicPattern Melody { get; set; }

    public ScorePatternMatch(IZContext context, NoteProperName rootNote, MusicInterval interval, SongKeyMode mode, double score, List<Mark> marks)
        : base(context)
    {
        RootNote = rootNote;
        Interval = interval;
        Mode = mode;
        Score = score;
        Marks = marks;
    }

    public override string ToString() => $"<{NoteProperNames.ToNoteString(RootNote)} {Interval.GetIntervalName()} {Score:0.##} x{Marks.Count}>";
}

/// <summary>
/// A sequence of chord roots (the semitone steps between consecutive matches) and every place it
/// recurs among matches not yet claimed.
/// </summary>
public class MelodicPattern
{
    private readonly List<ScorePatternMatch> _matches;

    public int PatternSize { get; }
    public List<int> SemitoneIntervals { get; }
    /// <summary>Start index of each occurrence, with its matches.</summary>
    public Dictionary<int, List<ScorePatternMatch>> Occurrences { get; } = new();
    public double Score => Occurrences.Count * PatternSize * Occurrences.Values.Average(o => o.Average(m => m.Score));

    public MelodicPattern(int start, int size, List<ScorePatternMatch> matches, HashSet<int> claimed)
    {
        _matches = matches;
        PatternSize = size;
        SemitoneIntervals = Steps(start);
        for (var i = 0; i + size <= matches.Count; i++)
        {
            if (Enumerable.Range(i, size).Any(claimed.Contains) || Occurrences.Keys.Any(o => i < o + size)) continue;
            if (Steps(i).SequenceEqual(SemitoneIntervals)) Occurrences[i] = matches.GetRange(i, size);
        }
    }

    private List<int> Steps(int start) => Enumerable.Range(start + 1, PatternSize - 1)
        .Select(i => (int)NoteProperNames.ToNoteName(_matches[i].RootNote).Subtract(NoteProperNames.ToNoteName(_matches[i - 1].RootNote)))
        .ToList();

    /// <summary>Marks each match of every occurrence as part of this melody.</summary>
    public void ClaimMelodicPatterns()
    {
        foreach (var match in Occurrences.Values.SelectMany(o => o)) match.Melody = this;
    }
}
