/*
 * Helper methods on IHarmony: one checks that a harmony is present, and two name and compare
 * harmonies through their chord-name text.
 */
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords;

public static class Harmonies
{
    /// <summary>
    /// Returns false both for a null harmony and for a harmony with no root chord.
    /// </summary>
    public static bool HasHarmony(this IHarmony harmony) => harmony?.Root != null;

    /// <summary>
    /// Two harmonies match when their names are equal text, built with a "/" separator; a null
    /// other never matches.
    /// </summary>
    public static bool IsSameHarmony(this IHarmony harmony, IHarmony other) =>
        other != null && harmony.GetHarmonyChordName("/") == other.GetHarmonyChordName("/");

    /// <summary>The chord symbol, its degree changes, then the bass after the separator: "G7(add9)/B".</summary>
    public static string GetHarmonyChordName(this IHarmony harmony, string separator) =>
        $"{harmony.Root}{string.Concat(harmony.HarmonicAlterations.Select(a => $"({a})"))}" +
        (harmony.Bass != null ? separator + NoteProperNames.ToNoteString(harmony.Bass.RootNote) : "");
}
