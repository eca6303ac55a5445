using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores.Signatures;

/// <summary>
/// Notes by their place on the circle of fifths, counted from C: G is 1, F is -1, F# is 6.
/// </summary>
public static class CircleOfFifths
{
    private static readonly NoteLetter[] Order =
        { NoteLetter.F, NoteLetter.C, NoteLetter.G, NoteLetter.D, NoteLetter.A, NoteLetter.E, NoteLetter.B };

    /// <summary>The modes the circle is drawn for: the major keys and their relative minors.</summary>
    public static readonly SongKeyMode[] Modes = { SongKeyMode.Major, SongKeyMode.Minor };

    /// <summary>
    /// The tonics of the mode's keys in circle order, flats first: from 5 flats to 6 sharps, or with
    /// the enharmonic keys from 7 flats to 7 sharps.
    /// </summary>
    public static List<NoteProperName> GetRootNotes(SongKeyMode mode, bool enharmonic) =>
        Enumerable.Range(enharmonic ? -7 : -5, enharmonic ? 15 : 12).Select(f => GetNoteProperNameByFifths(f, mode)).ToList();

    public static List<KeySignature> GetKeySignatures(bool enharmonic) =>
        Modes.SelectMany(m => GetRootNotes(m, enharmonic).Select(root => new KeySignature(root, m))).ToList();

    /// <summary>How far the mode's tonic lies from the tonic of the major key with the same signature.</summary>
    public static int GetModeOffset(SongKeyMode mode) => mode switch
    {
        SongKeyMode.Lydian => -1,
        SongKeyMode.Mixolydian => 1,
        SongKeyMode.Dorian => 2,
        SongKeyMode.Minor or SongKeyMode.Aeolian => 3,
        SongKeyMode.Phrygian => 4,
        SongKeyMode.Locrian => 5,
        _ => 0
    };

    public static NoteProperName GetNoteProperNameByPosition(int position)
    {
        var p = position + 1;
        var letter = Order[(p % 7 + 7) % 7];
        var alter = (int)Math.Floor(p / 7.0);
        return NoteProperNames.FromLetter(letter, alter)
               ?? throw new ArgumentException($"No single-accidental name at fifth {position}");
    }

    public static int GetPosition(NoteProperName name) =>
        Array.IndexOf(Order, NoteProperNames.ToNoteLetter(name)) + 7 * NoteProperNames.GetAlteration(name) - 1;

    /// <summary>The tonic of a key signature with this many sharps (or flats, if negative) in the mode.</summary>
    public static NoteProperName GetNoteProperNameByFifths(int fifths, SongKeyMode mode) =>
        GetNoteProperNameByPosition(fifths + GetModeOffset(mode));

    public static NoteProperName GetNoteProperNameByFifths(decimal fifths, SongKeyMode mode) =>
        GetNoteProperNameByFifths((int)fifths, mode);
}
