/*
 * Enums used by score import and notation: which import messages to log, a three-way setting, flag
 * sets for measures, marks and notes, song section labels and staff brackets; NoteFlags adds
 * grace-note and tie tests on note flags.
 */
namespace Veldetro.Core.Songs.Scores;

/// <summary>Which import messages are written to the log.</summary>
[Flags]
public enum LoggingFlags
{
    None = 0,
    Details = 1 << 0,
    Unsupported = 1 << 1,
    Warning = 1 << 2,
    Error = 1 << 3,
    Exceptions = 1 << 4
}

/// <summary>
/// Default is zero, so an unset value reads as Default.
/// </summary>
public enum FeatureFlag
{
    Default,
    Always,
    Never
}

[Flags]
public enum MeasureFlag
{
    None = 0,
    Pickup = 1 << 0,
    NonControlling = 1 << 1,
    NewPage = 1 << 2,
    NewLine = 1 << 3,
    Fermata = 1 << 4,
    FermataInverted = 1 << 5
}

[Flags]
public enum MarkFlag
{
    None = 0,
    Fermata = 1 << 0,
    FermataInverted = 1 << 1,
    Arpeggiate = 1 << 2,
    NonArpeggiate = 1 << 3
}

[Flags]
public enum NoteFlag
{
    None = 0,
    Rest = 1 << 0,
    Chord = 1 << 1,
    Unpitched = 1 << 2,
    TieStart = 1 << 3,
    TieStop = 1 << 4,
    StemUp = 1 << 5,
    StemDown = 1 << 6,
    NoteHeadParenthesis = 1 << 7,
    NoteHeadFilled = 1 << 8,
    NoteHeadHollow = 1 << 9,
    Cue = 1 << 10,
    Acciacatura = 1 << 11,
    Appoggiatura = 1 << 12
}

public static class NoteFlags
{
    /// <summary>
    /// True when either grace bit is set, such as for Acciacatura | Chord. HasFlag on the combined
    /// value would need both bits.
    /// </summary>
    public static bool IsGraceNote(this NoteFlag flags) => (flags & (NoteFlag.Acciacatura | NoteFlag.Appoggiatura)) != 0;

    /// <summary>The note continues the one before it rather than sounding again.</summary>
    public static bool IsTiedToPriorNote(this NoteFlag flags) => flags.HasFlag(NoteFlag.TieStop);
}

public enum SongSection
{
    /// <summary>
    /// Zero, so a section never assigned reads as Melody.
    /// </summary>
    Melody,
    Intro,
    Verse,
    PreChorus,
    Chorus,
    Bridge,
    Interlude,
    Solo,
    Outro,
    Coda
}

/// <summary>The MusicXML part-symbol values.</summary>
public enum StaffBracket
{
    /// <summary>
    /// Zero, so a part with no symbol reads as None.
    /// </summary>
    None,
    Brace,
    Line,
    Bracket,
    Square
}
