/*
 * Music symbols that note-name text is built from, such as the sharp and flat that NoteProperNames
 * appends.
 */
namespace Veldetro.Core.Songs;

/// <summary>Music symbols as text.</summary>
public static class Unicode
{
    public const string AccidentalFlat = "\u266D";
    public const string AccidentalNatural = "\u266E";
    public const string AccidentalSharp = "\u266F";
    /// <summary>
    /// This one and the next are above U+FFFF, so they need the \U escape and take two UTF-16
    /// chars.
    /// </summary>
    public const string AccidentalDoubleSharp = "\U0001D12A";
    public const string AccidentalDoubleSlashFlat = "\U0001D12B";
    public const string MusicNote = "\u266A";
}
