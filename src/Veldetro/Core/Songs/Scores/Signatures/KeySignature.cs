using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores.Signatures;

/// <summary>A key: its tonic and mode, from which its sharps or flats follow.</summary>
public class KeySignature
{
    private static readonly NoteLetter[] SharpOrder =
        { NoteLetter.F, NoteLetter.C, NoteLetter.G, NoteLetter.D, NoteLetter.A, NoteLetter.E, NoteLetter.B };

    public NoteProperName NoteName { get; set; }
    public SongKeyMode Mode { get; set; }

    public KeySignature() : this(NoteProperName.C, SongKeyMode.Major) { }

    public KeySignature(NoteProperName noteName, SongKeyMode mode)
    {
        NoteName = noteName;
        Mode = mode;
    }

    /// <summary>Sharps in the signature, or minus the number of flats.</summary>
    public int Fifths => CircleOfFifths.GetPosition(NoteName) - CircleOfFifths.GetModeOffset(Mode);

    public NoteName Tonic => NoteProperNames.ToNoteName(NoteName);

    public Scale Scale => Scale.Of(this);

    /// <summary>What the signature does to a letter: +1 sharp, -1 flat, 0 none.</summary>
    public int GetAlteration(NoteLetter letter)
    {
        var idx = Fifths >= 0 ? Array.IndexOf(SharpOrder, letter) : 6 - Array.IndexOf(SharpOrder, letter);
        return idx < Math.Abs(Fifths) ? Math.Sign(Fifths) : 0;
    }

    /// <summary>
    /// How the key spells a pitch class: its own scale note if it has one, otherwise a sharp in
    /// sharp keys and a flat in flat keys.
    /// </summary>
    public NoteProperName GetNoteProperName(NoteName name)
    {
        var options = NoteNames.GetPossibleNoteProperNames(name);
        var diatonic = options.Where(o => NoteProperNames.GetAlteration(o) == GetAlteration(NoteProperNames.ToNoteLetter(o))).ToList();
        if (diatonic.Any()) return diatonic.First();
        var plain = options.Where(o => o is not (NoteProperName.ESharp or NoteProperName.BSharp or NoteProperName.CFlat or NoteProperName.FFlat)).ToList();
        var dir = Fifths < 0 ? -1 : 1;
        return plain.FirstOrDefault(o => NoteProperNames.GetAlteration(o) == dir, plain.First());
    }

    /// <summary>The key as one number, never 0 (which stands for no key).</summary>
    public ushort Numeric => (ushort)(((int)NoteName << 4 | (int)Mode) + 1);

    /// <summary>The level a key's reading asks for: one more for each two sharps or flats.</summary>
    public SkillLevel GetBaseSkillLevel() => (SkillLevel)((Math.Abs(Fifths) + 1) / 2);

    public override bool Equals(object obj) => obj is KeySignature k && k.NoteName == NoteName && k.Mode == Mode;

    public override int GetHashCode() => Numeric;

    public bool IsSameKey(KeySignature other) => other != null && other.Tonic == Tonic && other.Fifths == Fifths;

    /// <summary>The key as a chord symbol: "F#" for F# major, "Am" for A minor, "D Dorian" for other modes.</summary>
    public string GetShortName() => Mode switch
    {
        SongKeyMode.Major => NoteProperNames.ToNoteString(NoteName),
        SongKeyMode.Minor => NoteProperNames.ToNoteString(NoteName) + "m",
        _ => ToString(),
    };

    public override string ToString() => $"{NoteProperNames.ToNoteString(NoteName)} {Mode}";
}
