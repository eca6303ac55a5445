using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords;

/// <summary>A keyed chord as played: its notes spelled in the key, root first, and which of them is in the bass.</summary>
public class Chord
{
    public KeyedChord Keyed { get; }
    public List<NoteProperName> Notes { get; }
    /// <summary>0 with the root in the bass, 1 with the next chord note, and so on.</summary>
    public int Inversion { get; }

    public Chord(KeyedChord keyed, NoteName? bass = null)
    {
        Keyed = keyed;
        Notes = keyed.GetNoteNames().Select(n => n == keyed.Root ? keyed.RootNote : keyed.KeySignature.GetNoteProperName(n)).ToList();
        var at = bass == null ? -1 : Notes.FindIndex(n => n.ToNoteName() == bass);
        Inversion = at < 0 ? keyed.Inversion : at;
    }

    /// <summary>The chord symbol ("Am"), with its bass after a slash when inverted and asked for ("Am/C").</summary>
    public string ToChordName(bool withInversion) =>
        Keyed + (withInversion && Inversion > 0 ? "/" + NoteProperNames.ToNoteString(Notes[Inversion]) : "");

    /// <summary>"C Major Triad", "G Dominant".</summary>
    public override string ToString() =>
        $"{NoteProperNames.ToNoteString(Keyed.RootNote)} {Keyed.Interval.GetIntervalName()}{(Notes.Count == 3 ? " Triad" : "")}";
}
