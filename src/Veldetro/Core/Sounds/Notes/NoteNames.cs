/*
 * Converts between pitch classes, letters and spelled names. Spelled names are read from their
 * enum member names: the first character is the letter, and a Sharp or Flat suffix is the
 * alteration, so these conversions depend on that naming. A spelling's pitch class is its letter's
 * semitones plus the alteration, wrapped into 0 to 11.
 */
namespace Veldetro.Core.Sounds.Notes;

public static class NoteNames
{
    public static NoteLetter? ToNoteLetter(char c) =>
        Enum.TryParse<NoteLetter>(char.ToUpperInvariant(c).ToString(), out var l) ? l : null;

    /// <summary>
    /// C#'s % keeps the sign of the left side, so adding 12 and taking % again keeps the result in
    /// 0 to 11. For example, C minus 1 gives ((0 - 1) % 12 + 12) % 12 = 11, which is B.
    /// </summary>
    public static NoteName AddSemitones(NoteName name, int semitones) =>
        (NoteName)((((int)name + semitones) % 12 + 12) % 12);

    /// <summary>The pitch class a semitones above b: E.Subtract(C) is the third, 4.</summary>
    public static NoteName Subtract(this NoteName a, NoteName b) => AddSemitones(a, -(int)b);

    /// <summary>Every spelling of the pitch class, the plain ones first.</summary>
    public static List<NoteProperName> GetPossibleNoteProperNames(NoteName name) =>
        Enum.GetValues<NoteProperName>().Where(n => NoteProperNames.ToNoteName(n) == name).ToList();
}

public static class NoteLetters
{
    /// <summary>
    /// Indexed in NoteLetter order, C through B.
    /// </summary>
    private static readonly int[] Semitones = { 0, 2, 4, 5, 7, 9, 11 };

    public static NoteName ToNoteName(NoteLetter letter) => (NoteName)Semitones[(int)letter];
}

public static class NoteProperNames
{
    public static NoteLetter ToNoteLetter(NoteProperName name) => Enum.Parse<NoteLetter>(name.ToString()[..1]);

    /// <summary>+1 for a sharp, -1 for a flat.</summary>
    public static int GetAlteration(NoteProperName name) =>
        name.ToString().EndsWith("Sharp") ? 1 : name.ToString().EndsWith("Flat") ? -1 : 0;

    /// <summary>
    /// BSharp is 11 + 1, which wraps to C; CFlat is 0 - 1, which wraps to B.
    /// </summary>
    public static NoteName ToNoteName(this NoteProperName name) =>
        NoteNames.AddSemitones(NoteLetters.ToNoteName(ToNoteLetter(name)), GetAlteration(name));

    /// <summary>
    /// Returns null when no single spelling fits, as for an alteration of 2 or -2.
    /// </summary>
    public static NoteProperName? FromLetter(NoteLetter letter, int alteration) =>
        Enum.GetValues<NoteProperName>().Where(n => ToNoteLetter(n) == letter && GetAlteration(n) == alteration)
            .Select(n => (NoteProperName?)n).FirstOrDefault();

    public static bool IsSingleSharp(NoteProperName name) => GetAlteration(name) == 1;

    public static Songs.Scores.Notations.AccidentalSymbol ToAccidental(NoteProperName name) =>
        GetAlteration(name) is var alter and not 0 ? Songs.Scores.Notations.AccidentalSymbols.FromSemitones(alter) : Songs.Scores.Notations.AccidentalSymbol.None;

    /// <summary>"♯", "♭" or "".</summary>
    public static string ToAccidentalUnicode(NoteProperName name) => GetAlteration(name) switch
    {
        1 => Songs.Unicode.AccidentalSharp,
        -1 => Songs.Unicode.AccidentalFlat,
        _ => ""
    };

    /// <summary>"C♯", "B♭", "E".</summary>
    public static string ToNoteString(NoteProperName name) => ToNoteLetter(name) + ToAccidentalUnicode(name);
}
