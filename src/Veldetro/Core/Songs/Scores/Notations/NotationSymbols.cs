namespace Veldetro.Core.Songs.Scores.Notations;

/// <summary>Dynamics; the names equal the MusicXML element class names.</summary>
[Flags]
public enum DynamicSymbol
{
    None = 0,
    Pppppp = 1 << 0,
    Ppppp = 1 << 1,
    Pppp = 1 << 2,
    Ppp = 1 << 3,
    Pp = 1 << 4,
    P = 1 << 5,
    Mp = 1 << 6,
    Mf = 1 << 7,
    F = 1 << 8,
    Ff = 1 << 9,
    Fff = 1 << 10,
    Ffff = 1 << 11,
    Fffff = 1 << 12,
    Ffffff = 1 << 13,
    Sf = 1 << 14,
    Sfp = 1 << 15,
    Sfpp = 1 << 16,
    Fp = 1 << 17,
    Rf = 1 << 18,
    Rfz = 1 << 19,
    Sfz = 1 << 20,
    Sffz = 1 << 21,
    Fz = 1 << 22,
    N = 1 << 23,
    Pf = 1 << 24,
    Sfzp = 1 << 25,
    Marcato = 1 << 26
}

/// <summary>Articulations; the names equal the MusicXML element class names (strong accent is split by direction).</summary>
[Flags]
public enum ArticulationSymbol
{
    None = 0,
    Accent = 1 << 0,
    StrongAccentUp = 1 << 1,
    StrongAccentDown = 1 << 2,
    Staccato = 1 << 3,
    Tenuto = 1 << 4,
    DetachedLegato = 1 << 5,
    Staccatissimo = 1 << 6,
    Spiccato = 1 << 7,
    Scoop = 1 << 8,
    Plop = 1 << 9,
    Doit = 1 << 10,
    Falloff = 1 << 11,
    BreathMark = 1 << 12,
    Caesura = 1 << 13,
    Stress = 1 << 14,
    Unstress = 1 << 15,
    UnStress = Unstress,
    SoftAccent = 1 << 16
}

[Flags]
public enum TechnicalSymbol : long
{
    None = 0,
    UpBow = 1L << 0,
    DownBow = 1L << 1,
    Harmonic = 1L << 2,
    ArtificialHarmonic = 1L << 3,
    OpenString = 1L << 4,
    ThumbPosition = 1L << 5,
    Pluck = 1L << 6,
    DoubleTongue = 1L << 7,
    TripleTongue = 1L << 8,
    Stopped = 1L << 9,
    SnapPizzicato = 1L << 10,
    Fret = 1L << 11,
    String = 1L << 12,
    HammerOn = 1L << 13,
    PullOff = 1L << 14,
    Bend = 1L << 15,
    Tap = 1L << 16,
    Heel = 1L << 17,
    Toe = 1L << 18,
    Fingernails = 1L << 19,
    Hole = 1L << 20,
    Arrow = 1L << 21,
    HandBell = 1L << 22,
    BrassBend = 1L << 23,
    Flip = 1L << 24,
    Smear = 1L << 25,
    Open = 1L << 26,
    HalfMuted = 1L << 27,
    HarmonMute = 1L << 28,
    Golpe = 1L << 29
}

/// <summary>The MusicXML accidental values, title-cased.</summary>
public enum AccidentalSymbol
{
    None,
    Natural,
    Sharp,
    Flat,
    DoubleSharp,
    FlatFlat,
    TripleSharp,
    TripleFlat,
    DoubleFlat,
    SharpSharp,
    Sharp1,
    Sharp2,
    Sharp3,
    Sharp5,
    Flat1,
    Flat2,
    Flat3,
    Flat4,
    NaturalSharp,
    NaturalFlat,
    QuarterSharp,
    QuarterFlat,
    ThreeQuartersSharp,
    ThreeQuartersFlat,
    SlashQuarterSharp,
    SlashSharp,
    SlashFlat,
    DoubleSlashFlat,
    Sori,
    Koron,
    SharpUp,
    SharpDown,
    FlatUp,
    FlatDown,
    DoubleSharpUp,
    DoubleSharpDown,
    FlatFlatUp,
    FlatFlatDown,
    NaturalUp,
    NaturalDown,
    ArrowUp,
    ArrowDown,
    Other
}

/// <summary>One beam of a note: the MusicXML beam values, one decimal digit each.</summary>
public enum BeamFlag
{
    None = 0,
    Begin = 1,
    Continue = 2,
    End = 3,
    ForwardHook = 4,
    BackwardHook = 5
}

/// <summary>The MusicXML notehead shapes.</summary>
public enum NoteHead
{
    Normal,
    Slash,
    Triangle,
    Diamond,
    Square,
    Cross,
    X,
    CircleX,
    InvertedTriangle,
    ArrowDown,
    ArrowUp,
    Circled,
    Slashed,
    BackSlashed,
    Cluster,
    CircleDot,
    LeftTriangle,
    Rectangle,
    None,
    Do,
    Re,
    Mi,
    Fa,
    FaUp,
    So,
    La,
    Ti,
    Other
}

/// <summary>Fingers, thumb first; a note may carry more than one (a finger change).</summary>
[Flags]
public enum FingerNumber
{
    None = 0,
    Thumb = 1 << 0,
    Index = 1 << 1,
    Middle = 1 << 2,
    Ring = 1 << 3,
    Pinky = 1 << 4
}

public static class FingerNumbers
{
    /// <summary>Finger numbers 1 (thumb) to 5 (little finger); others are left out.</summary>
    /// <summary>The finger's number, 1 (thumb) to 5; null for none or several.</summary>
    public static int? ToFingerInt(FingerNumber finger) =>
        finger != FingerNumber.None && ((int)finger & ((int)finger - 1)) == 0 ? System.Numerics.BitOperations.Log2((uint)finger) + 1 : null;

    public static FingerNumber FromInts(params int[] fingers) =>
        fingers.Where(f => f is >= 1 and <= 5).Aggregate(FingerNumber.None, (a, f) => a | (FingerNumber)(1 << (f - 1)));
}
