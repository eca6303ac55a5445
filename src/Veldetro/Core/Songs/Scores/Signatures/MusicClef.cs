using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores.Signatures;

public enum ClefSign
{
    Treble,
    Bass,
    Alto,
    Percussion,
    Tab,
    Jianpu,
    None
}

public class MusicClef
{
    public ClefSign Sign { get; }
    public byte? Line { get; }
    public sbyte OctaveChange { get; }

    public MusicClef(ClefSign sign, byte? line = null, sbyte octaveChange = 0)
    {
        Sign = sign;
        Line = line;
        OctaveChange = octaveChange;
    }

    /// <summary>Sign, line and octave change as one value, equal for the same clef.</summary>
    public string Value => ToString();

    /// <summary>
    /// Staff positions (lines and spaces) of a letter and octave (as NoteOctave counts, one above
    /// scientific) above the bottom line: the clef's note (G4, F3, C4) sits on its line (2, 4, 3 by
    /// default), moved by the octave change.
    /// </summary>
    public int GetSteps(NoteLetter letter, int octave)
    {
        var (refLetter, refOctave, refLine) = Sign switch
        {
            ClefSign.Bass => (NoteLetter.F, 4, 4),
            ClefSign.Alto => (NoteLetter.C, 5, 3),
            _ => (NoteLetter.G, 5, 2)
        };
        return octave * 7 + (int)letter - (refOctave + OctaveChange) * 7 - (int)refLetter + ((Line ?? refLine) - 1) * 2;
    }

    public override string ToString() => $"{Sign}{Line}{(OctaveChange != 0 ? OctaveChange.ToString("+0;-0") : "")}";
}

public static class ClefSigns
{
    /// <summary>A MusicXML clef sign: G, F, C, percussion, TAB, jianpu or none.</summary>
    public static ClefSign? FromString(string sign) => sign?.Trim().ToUpperInvariant() switch
    {
        "G" => ClefSign.Treble,
        "F" => ClefSign.Bass,
        "C" => ClefSign.Alto,
        "PERCUSSION" => ClefSign.Percussion,
        "TAB" => ClefSign.Tab,
        "JIANPU" => ClefSign.Jianpu,
        "NONE" => ClefSign.None,
        _ => null
    };

    /// <summary>The letter on the middle line: B4 in treble, D3 in bass, C4 in alto.</summary>
    public static NoteLetter GetStaffMiddleLetter(this ClefSign sign) => sign switch
    {
        ClefSign.Bass => NoteLetter.D,
        ClefSign.Alto => NoteLetter.C,
        _ => NoteLetter.B
    };

    /// <summary>The octave of the middle line, where rests sit.</summary>
    public static ushort GetStaffRestOctave(this ClefSign sign) => sign == ClefSign.Bass ? (ushort)4 : (ushort)5;

    /// <summary>Notes on or above the middle line take a down stem.</summary>
    public static bool IsStemDownByDefault(this ClefSign sign, Note note) =>
        note.NoteOctave * 7 + (int)note.NoteLetter >= sign.GetStaffRestOctave() * 7 + (int)sign.GetStaffMiddleLetter();
}
