/*
 * Converts between chord flags and their names or semitone offsets. Parsing tries the alias table
 * first and falls back to the enum member names only when the table has no match, so an alias wins
 * where both would match. Reading a chord back relies on SingleNotes being indexed by semitone
 * count. The difficulty table covers only power chords, triads, sixths and sevenths, so ninths and
 * above have no entry.
 */
using IZ.Core.Utils;

namespace Veldetro.Core.Sounds.Intervals;

/// <summary>
/// SingleNotes[i] is 1 &lt;&lt; i for i from 0 to 24, so ToSemitones maps each set bit back to its
/// index: Major (145) gives 0, 4 and 7.
/// </summary>
public static class MusicIntervals
{
    /// <summary>The single notes, index = semitones above the root.</summary>
    public static readonly List<MusicInterval> SingleNotes =
        Enumerable.Range(0, 25).Select(i => (MusicInterval)(1 << i)).ToList();

    /// <summary>The chords that are recognised, with how much harder each is than a plain triad.</summary>
    public static readonly Dictionary<MusicInterval, double> ChordIntervals = new()
    {
        [MusicInterval.Major] = 0, [MusicInterval.Minor] = 0.1, [MusicInterval.Power] = 0.05,
        [MusicInterval.SuspendedSecond] = 0.2, [MusicInterval.SuspendedFourth] = 0.2,
        [MusicInterval.Diminished] = 0.3, [MusicInterval.Augmented] = 0.35,
        [MusicInterval.Dominant] = 0.4, [MusicInterval.Major7] = 0.45, [MusicInterval.Minor7] = 0.45,
        [MusicInterval.Major6] = 0.5, [MusicInterval.Minor6] = 0.5, [MusicInterval.HalfDiminished] = 0.55,
        [MusicInterval.Diminished7] = 0.55, [MusicInterval.MajorMinor] = 0.6, [MusicInterval.Augmented7] = 0.6
    };

    /// <summary>MusicXML harmony kinds that differ from the member names.</summary>
    private static readonly Dictionary<string, MusicInterval> Kinds = new()
    {
        ["major-seventh"] = MusicInterval.Major7, ["minor-seventh"] = MusicInterval.Minor7,
        ["diminished-seventh"] = MusicInterval.Diminished7, ["augmented-seventh"] = MusicInterval.Augmented7,
        ["half-diminished"] = MusicInterval.HalfDiminished, ["major-minor"] = MusicInterval.MajorMinor,
        ["major-sixth"] = MusicInterval.Major6, ["minor-sixth"] = MusicInterval.Minor6,
        ["dominant-ninth"] = MusicInterval.Dominant9, ["major-ninth"] = MusicInterval.Major9, ["minor-ninth"] = MusicInterval.Minor9,
        ["dominant-11th"] = MusicInterval.Dominant11, ["major-11th"] = MusicInterval.Major11, ["minor-11th"] = MusicInterval.Minor11,
        ["dominant-13th"] = MusicInterval.Dominant13, ["major-13th"] = MusicInterval.Major13, ["minor-13th"] = MusicInterval.Minor13,
        ["suspended-second"] = MusicInterval.SuspendedSecond, ["suspended-fourth"] = MusicInterval.SuspendedFourth,
        ["pedal"] = MusicInterval.Unison, ["neapolitan"] = MusicInterval.Major,
        ["italian"] = MusicInterval.Unison | MusicInterval.MajorThird | MusicInterval.MinorSeventh,
        ["french"] = MusicInterval.Unison | MusicInterval.MajorThird | MusicInterval.Tritone | MusicInterval.MinorSeventh,
        ["german"] = MusicInterval.Dominant,
        ["m"] = MusicInterval.Minor, ["7"] = MusicInterval.Dominant, ["maj7"] = MusicInterval.Major7, ["m7"] = MusicInterval.Minor7,
        ["dim"] = MusicInterval.Diminished, ["aug"] = MusicInterval.Augmented, ["sus2"] = MusicInterval.SuspendedSecond,
        ["sus4"] = MusicInterval.SuspendedFourth
    };

    /// <summary>A MusicXML harmony kind ("major", "minor-seventh") or a short chord text ("m7").</summary>
    public static MusicInterval FromName(string name)
    {
        // Trimming and lower-casing let " Major " and "MAJOR" reach the same key. A null name
        // throws at Trim. A blank name leaves key empty, so key[0] below throws
        // IndexOutOfRangeException before the ArgumentException is reached.
        var key = name.Trim().ToLowerInvariant();
        if (Kinds.TryGetValue(key, out var interval)) return interval;
        // Enum.TryParse also accepts numeric text as a raw value, so text that starts with a digit
        // is refused. A name such as "minor" that misses the table is matched against member names
        // ignoring case. "none" is refused as well.
        if (!char.IsDigit(key[0]) && Enum.TryParse(key.Replace("-", "_").ToTitleCase(), true, out interval) && interval != MusicInterval.None) return interval;
        throw new ArgumentException($"Unknown chord kind '{name}'");
    }

    /// <summary>The semitone offsets above the root that the interval holds.</summary>
    public static List<int> ToSemitones(this MusicInterval interval) =>
        Enumerable.Range(0, SingleNotes.Count).Where(i => interval.HasFlag(SingleNotes[i])).ToList();
}

/// <summary>
/// Only values that are exactly a named member get words. The regex puts a space where a lower-case
/// letter meets a capital or a digit, so Dominant13 reads "Dominant 13". Any other set falls back
/// to its offsets, so the italian kind (bits 0, 4 and 10) reads "0 + 4 + 10".
/// </summary>
public static class IntervalNames
{
    /// <summary>"Major", "Minor 7", "Perfect Fifth": the member names split into words.</summary>
    public static string GetIntervalName(this MusicInterval interval) =>
        Enum.IsDefined(interval)
            ? System.Text.RegularExpressions.Regex.Replace(interval.ToString(), "(?<=[a-z])(?=[A-Z0-9])", " ")
            : string.Join(" + ", interval.ToSemitones());
}
