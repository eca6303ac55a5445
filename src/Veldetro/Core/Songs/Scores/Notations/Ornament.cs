/*
 * Describes an ornament on a note: its kind, a combinable set of modifier bits, where it starts
 * and how long it lasts in beats, and two byte values.
 */
using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores.Notations;

public enum OrnamentType
{
    TrillMark,
    Turn,
    DelayedTurn,
    InvertedTurn,
    DelayedInvertedTurn,
    VerticalTurn,
    InvertedVerticalTurn,
    Shake,
    WavyLine,
    Mordent,
    InvertedMordent,
    Tremolo
}

/// <summary>Placement, start note, trill step, two-note turn, tremolo and wavy-line types, by their MusicXML names.</summary>
[Flags]
public enum OrnamentFlag
{
    /// <summary>
    /// The empty set: HasFlag(None) is true for every value, so it can't show that anything is set;
    /// None2 is its own bit and can be tested.
    /// </summary>
    None = 0,
    Above = 1 << 0,
    Below = 1 << 1,
    Upper = 1 << 2,
    Main = 1 << 3,
    Whole = 1 << 4,
    Half = 1 << 5,
    Unison = 1 << 6,
    Whole2 = 1 << 7,
    Half2 = 1 << 8,
    None2 = 1 << 9,
    Accelerate = 1 << 10,
    Slash = 1 << 11,
    ApproachAbove = 1 << 12,
    ApproachBelow = 1 << 13,
    DepartAbove = 1 << 14,
    DepartBelow = 1 << 15,
    Long = 1 << 16,
    Bracket = 1 << 17,
    Parentheses = 1 << 18,
    Single = 1 << 19,
    Start = 1 << 20,
    Stop = 1 << 21,
    Continue = 1 << 22,
    Unmeasured = 1 << 23
}

public class Ornament : ApiObject
{
    public OrnamentType Type { get; set; }
    public OrnamentFlag Flags { get; set; }
    public long BeatNumber { get; set; }
    public long BeatDuration { get; set; }
    public byte Value1 { get; set; }
    public byte Value2 { get; set; }

    public override string ToString() => $"<{Type} {Flags} @{BeatNumber}>";
}
