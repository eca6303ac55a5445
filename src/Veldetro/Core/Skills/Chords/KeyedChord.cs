/*
 * Spelled chords in a key and the harmonies built on them. KeyedChord joins a spelled root and an
 * interval, and turns them into pitch classes and a chord symbol. HarmonicAlteration describes one
 * degree change. KeyedHarmony holds a chord, a bass chord that may be null, and a list of such
 * changes, and formats them the same way as the Harmonies helpers.
 */
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords;

/// <summary>A chord with a spelled root, in a key.</summary>
public class KeyedChord
{
    /// <summary>
    /// In ToString, an interval missing from this table is written as a space and the interval's
    /// name. Major and Unison both map to an empty symbol, so a C root gives "C" for either.
    /// </summary>
    private static readonly Dictionary<MusicInterval, string> Symbols = new()
    {
        [MusicInterval.Major] = "", [MusicInterval.Minor] = "m", [MusicInterval.Power] = "5", [MusicInterval.Augmented] = "+",
        [MusicInterval.Diminished] = "dim", [MusicInterval.SuspendedSecond] = "sus2", [MusicInterval.SuspendedFourth] = "sus4",
        [MusicInterval.Major6] = "6", [MusicInterval.Minor6] = "m6", [MusicInterval.Dominant] = "7", [MusicInterval.Major7] = "maj7",
        [MusicInterval.Minor7] = "m7", [MusicInterval.MajorMinor] = "m(maj7)", [MusicInterval.Diminished7] = "dim7",
        [MusicInterval.HalfDiminished] = "m7b5", [MusicInterval.Augmented7] = "+7", [MusicInterval.Dominant9] = "9",
        [MusicInterval.Major9] = "maj9", [MusicInterval.Minor9] = "m9", [MusicInterval.Unison] = ""
    };

    public NoteProperName RootNote { get; }
    public MusicInterval Interval { get; }
    public KeySignature KeySignature { get; }
    public int Inversion { get; }

    /// <summary>
    /// The values are stored as given, with no checks; the inversion is 0 unless one is passed.
    /// </summary>
    public KeyedChord(NoteProperName rootNote, MusicInterval interval, KeySignature keySignature, int inversion = 0)
    {
        RootNote = rootNote;
        Interval = interval;
        KeySignature = keySignature;
        Inversion = inversion;
    }

    /// <summary>The chord the key's scale stacks on the root at the given degrees.</summary>
    public KeyedChord(NoteProperName rootNote, ScaleDegree degrees, KeySignature keySignature, int inversion = 0)
        : this(rootNote, degrees.ToChordInterval(rootNote, keySignature), keySignature, inversion) { }

    /// <summary>
    /// This drops the spelling and keeps only the pitch class, so sharp and flat spellings of the
    /// same pitch give the same Root.
    /// </summary>
    public NoteName Root => NoteProperNames.ToNoteName(RootNote);

    /// <summary>The pitch classes of the chord, root first.</summary>
    public List<NoteName> GetNoteNames() =>
        Interval.ToSemitones().Select(s => NoteNames.AddSemitones(Root, s)).Distinct().ToList();

    /// <summary>A chord symbol: "C", "Am", "G7", "F♯dim".</summary>
    public override string ToString() =>
        NoteProperNames.ToNoteString(RootNote) + (Symbols.TryGetValue(Interval, out var s) ? s : " " + Interval.GetIntervalName());
}

public enum HarmonicOp
{
    Add,
    Alter,
    Subtract
}

/// <summary>A chord degree added, altered or taken away (MusicXML degree).</summary>
public class HarmonicAlteration
{
    public uint Degree { get; }
    public HarmonicOp Op { get; }
    public int Alter { get; }

    public HarmonicAlteration(uint degree, HarmonicOp op, int alter)
    {
        Degree = degree;
        Op = op;
        Alter = alter;
    }

    /// <summary>
    /// Example: degree 9, Add, alter 0 gives "add9"; degree 5, Alter, alter -1 gives "alterb5". Any
    /// positive alter gives a single "#".
    /// </summary>
    public override string ToString() => $"{Op.ToString().ToLowerInvariant()}{(Alter > 0 ? "#" : Alter < 0 ? "b" : "")}{Degree}";
}

/// <summary>A harmony: its chord, a bass note chord, and degree changes.</summary>
public interface IHarmony
{
    KeyedChord Root { get; }
    KeyedChord Bass { get; }
    List<HarmonicAlteration> HarmonicAlterations { get; }
}

public class KeyedHarmony : IHarmony
{
    public KeyedChord Root { get; }
    public KeyedChord Bass { get; }
    public List<HarmonicAlteration> HarmonicAlterations { get; }

    public KeyedHarmony(KeyedChord root, KeyedChord bass, params HarmonicAlteration[] alterations)
    {
        Root = root;
        Bass = bass;
        HarmonicAlterations = alterations.ToList();
    }

    /// <summary>
    /// This builds the same text as GetHarmonyChordName with a "/" separator, so a printed harmony
    /// matches the name that IsSameHarmony compares.
    /// </summary>
    public override string ToString() =>
        $"{Root}{string.Concat(HarmonicAlterations.Select(a => $"({a})"))}{(Bass != null ? "/" + NoteProperNames.ToNoteString(Bass.RootNote) : "")}";
}
