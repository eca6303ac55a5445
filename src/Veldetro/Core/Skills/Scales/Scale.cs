using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Scales;

/// <summary>The notes of a key's scale, spelled for the key, and how they are fingered.</summary>
public class Scale
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<(NoteProperName, SongKeyMode), Scale> Scales = new();

    /// <summary>The key's scale, made once per tonic and mode.</summary>
    public static Scale Of(KeySignature key) => Scales.GetOrAdd((key.NoteName, key.Mode), _ => new Scale(key));

    /// <summary>The seven notes from the tonic up, one per letter, each altered as the key signature says.</summary>
    public List<NoteProperName> Notes { get; }

    /// <summary>All twelve pitch classes from the tonic up, spelled for the key.</summary>
    public List<NoteProperName> SemitoneNotes { get; }

    /// <summary>The seven pitch classes of Notes.</summary>
    public List<NoteName> NoteNames { get; }

    /// <summary>The pitch class as the key spells it.</summary>
    public NoteProperName GetNoteProperName(NoteName name) => SemitoneNotes[Offset(name)];

    public IFingeringPattern Fingerings { get; } = new ScaleFingering();

    /// <summary>
    /// The degree of the scale the pitch class is ("1" to "7"), or the one it flattens ("♭3")
    /// or, failing that, sharpens ("♯4").
    /// </summary>
    public string GetNoteDegreeName(NoteName name)
    {
        var offsets = NoteNames.Select(Offset).ToList();
        var at = offsets.IndexOf(Offset(name));
        if (at >= 0) return (at + 1).ToString();
        at = offsets.IndexOf((Offset(name) + 1) % 12);
        return at >= 0 ? $"♭{at + 1}" : $"♯{offsets.IndexOf((Offset(name) + 11) % 12) + 1}";
    }

    private int Offset(NoteName name) => (int)name.Subtract(SemitoneNotes[0].ToNoteName());

    private Scale(KeySignature key)
    {
        var tonic = NoteProperNames.ToNoteLetter(key.NoteName);
        Notes = Enumerable.Range(0, 7).Select(i => (NoteLetter)(((int)tonic + i) % 7))
            .Select(l => NoteProperNames.FromLetter(l, key.GetAlteration(l)).Value).ToList();
        SemitoneNotes = Enumerable.Range(0, 12).Select(i => key.GetNoteProperName(Sounds.Notes.NoteNames.AddSemitones(key.Tonic, i))).ToList();
        NoteNames = Notes.Select(n => n.ToNoteName()).ToList();
    }
}
