using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords;

/// <summary>Marks read as one chord, with how well the chord fits them.</summary>
public class ChordMarks
{
    public KeyedChord Chord { get; }
    public KeySignature KeySignature { get; }
    public List<Mark> Marks { get; }
    public double Score { get; private set; }

    private ChordMarks(KeyedChord chord, KeySignature key, List<Mark> marks)
    {
        Chord = chord;
        KeySignature = key;
        Marks = marks;
        Score = Rate(chord.Root, chord.Interval, key, marks) ?? 0;
    }

    /// <summary>The best chord rooted on a sounded note that holds every sounded note; null if none does.</summary>
    public static ChordMarks ExactChord(KeySignature key, params Mark[] marks) => Best(key, marks, true);

    /// <summary>The best chord on any root, allowing notes outside it at a cost; null if nothing sounds.</summary>
    public static ChordMarks ApproximateChord(KeySignature key, params Mark[] marks) => Best(key, marks, false);

    private static ChordMarks Best(KeySignature key, Mark[] marks, bool exact)
    {
        var classes = PitchClasses(marks);
        if (!classes.Any()) return null;
        var roots = exact ? classes : Enumerable.Range(0, 12).Select(i => (NoteName)i).ToList();
        var best = roots.SelectMany(r => MusicIntervals.ChordIntervals.Keys.Select(i => (r, i, score: Rate(r, i, key, marks, exact))))
            .Where(c => c.score != null).OrderByDescending(c => c.score).FirstOrDefault();
        return best.score == null ? null : new ChordMarks(new KeyedChord(key.GetNoteProperName(best.r), best.i, key), key, marks.ToList());
    }

    private static List<NoteName> PitchClasses(IEnumerable<Mark> marks) =>
        marks.SelectMany(m => m.PlayedNotes).Select(n => n.Pitch.NoteName).Distinct().ToList();

    /// <summary>
    /// Share of the chord sounded, less the share of notes outside it, plus a bonus for the root
    /// in the bass and for a chord inside the key, less its difficulty. Null if exact and a note
    /// is outside.
    /// </summary>
    private static double? Rate(NoteName root, MusicInterval interval, KeySignature key, IEnumerable<Mark> marks, bool exact = false)
    {
        var notes = marks.SelectMany(m => m.PlayedNotes).Select(n => n.Pitch).ToList();
        if (!notes.Any()) return null;
        var classes = notes.Select(p => p.NoteName).Distinct().ToList();
        var chord = interval.ToSemitones().Select(s => NoteNames.AddSemitones(root, s)).Distinct().ToList();
        var outside = classes.Count(c => !chord.Contains(c));
        if (exact && outside > 0) return null;
        var bass = notes.OrderBy(p => p.ToSemitoneNumber()).First().NoteName;
        var diatonic = chord.All(c => NoteProperNames.GetAlteration(key.GetNoteProperName(c)) ==
                                      key.GetAlteration(NoteProperNames.ToNoteLetter(key.GetNoteProperName(c))));
        return chord.Count(classes.Contains) / (double)chord.Count - outside / (double)classes.Count
               + (root == bass ? 0.25 : 0) + (diatonic ? 0.1 : 0) - MusicIntervals.ChordIntervals.GetValueOrDefault(interval) * 0.1;
    }

    public void AddMarks(params Mark[] marks)
    {
        Marks.AddRange(marks.Where(m => !Marks.Contains(m)));
        Score = Rate(Chord.Root, Chord.Interval, KeySignature, Marks) ?? Score;
    }

    /// <summary>Takes the marks in if every note they sound is in the chord.</summary>
    public bool ExtendChord(params Mark[] marks)
    {
        var chord = Chord.GetNoteNames();
        if (!PitchClasses(marks).All(chord.Contains)) return false;
        AddMarks(marks);
        return true;
    }

    public override string ToString() => $"<{Chord} {Score:0.###} x{Marks.Count}>";
}
