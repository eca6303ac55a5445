namespace Veldetro.Core.Sounds.Notes;

/// <summary>Written note values; the value is the power of two of its length in quarter notes.</summary>
public enum BeatFragment
{
    OneThousandTwentyFourth = -8,
    FiveHundredTwelfth = -7,
    TwoHundredFiftySixth = -6,
    OneHundredTwentyEighth = -5,
    SixtyFourth = -4,
    ThirtySecond = -3,
    Sixteenth = -2,
    Eighth = -1,
    Quarter = 0,
    Half = 1,
    Whole = 2,
    Breve = 3,
    Long = 4,
    Maxima = 5
}

/// <summary>
/// Beat counts are in divisions of a quarter note ("milli-beats" when a quarter is 1000).
/// </summary>
public static class BeatFragments
{
    public const long MilliBeatsPerQuarter = 1000;

    private static readonly Dictionary<string, BeatFragment> Names = new()
    {
        ["1024th"] = BeatFragment.OneThousandTwentyFourth, ["512th"] = BeatFragment.FiveHundredTwelfth,
        ["256th"] = BeatFragment.TwoHundredFiftySixth, ["128th"] = BeatFragment.OneHundredTwentyEighth,
        ["64th"] = BeatFragment.SixtyFourth, ["32nd"] = BeatFragment.ThirtySecond, ["16th"] = BeatFragment.Sixteenth,
        ["eighth"] = BeatFragment.Eighth, ["quarter"] = BeatFragment.Quarter, ["half"] = BeatFragment.Half,
        ["whole"] = BeatFragment.Whole, ["breve"] = BeatFragment.Breve, ["long"] = BeatFragment.Long,
        ["maxima"] = BeatFragment.Maxima
    };

    /// <summary>A MusicXML note type ("quarter", "16th"); throws for anything else.</summary>
    public static BeatFragment FromString(string name) =>
        Names.TryGetValue(name?.Trim().ToLowerInvariant() ?? "", out var f) ? f : throw new ArgumentException($"Unknown note type '{name}'");

    public static long GetMilliBeatCount(BeatFragment fragment, long divisions = MilliBeatsPerQuarter) =>
        (long)(divisions * Math.Pow(2, (int)fragment));

    /// <summary>The longest value that fits in the count; a count below every value gives the shortest.</summary>
    public static BeatFragment FromMilliBeats(long milliBeats, long divisions = MilliBeatsPerQuarter)
    {
        if (milliBeats <= 0 || divisions <= 0) return BeatFragment.OneThousandTwentyFourth;
        var power = (int)Math.Floor(Math.Log2((double)milliBeats / divisions) + 1e-9);
        return (BeatFragment)Math.Clamp(power, (int)BeatFragment.OneThousandTwentyFourth, (int)BeatFragment.Maxima);
    }

    /// <summary>Every value shorter than a whole note is drawn with a stem.</summary>
    public static bool HasStem(this BeatFragment fragment) => fragment < BeatFragment.Whole;
}

/// <summary>A note value with its dots, counted a number of times (as a tuplet's actual or normal notes).</summary>
public class NoteLength
{
    public BeatFragment Fragment { get; }
    public byte Dots { get; }
    public ushort Count { get; }

    public NoteLength(BeatFragment fragment, byte dots = 0, ushort count = 1)
    {
        Fragment = fragment;
        Dots = dots;
        Count = count;
    }

    /// <summary>The whole length in milli-beats: each dot adds half the previous increment.</summary>
    public long Value
    {
        get
        {
            var inc = (double)BeatFragments.GetMilliBeatCount(Fragment);
            var len = inc;
            for (var i = 0; i < Dots; i++) len += inc /= 2;
            return (long)(len * Count);
        }
    }

    public override string ToString() => $"{Count}x{Fragment}{new string('.', Dots)}";
}
