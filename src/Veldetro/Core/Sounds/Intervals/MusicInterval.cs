/*
 * Chords are unions of single-note flags and are tested with HasFlag. The named chords are built
 * from single notes and from each other. For example, Major is bits 0, 4 and 7, so its value is 1
 * + 16 + 128 = 145.
 */
namespace Veldetro.Core.Sounds.Intervals;

/// <summary>
/// Each bit is one note a number of semitones above a root, over two octaves; a chord is the set
/// of its notes.
/// </summary>
[Flags]
public enum MusicInterval
{
    None = 0,
    Unison = 1 << 0,
    MinorSecond = 1 << 1,
    MajorSecond = 1 << 2,
    MinorThird = 1 << 3,
    MajorThird = 1 << 4,
    PerfectFourth = 1 << 5,
    Tritone = 1 << 6,
    PerfectFifth = 1 << 7,
    MinorSixth = 1 << 8,
    MajorSixth = 1 << 9,
    MinorSeventh = 1 << 10,
    MajorSeventh = 1 << 11,
    Octave = 1 << 12,
    MinorNinth = 1 << 13,
    MajorNinth = 1 << 14,
    MinorTenth = 1 << 15,
    MajorTenth = 1 << 16,
    PerfectEleventh = 1 << 17,
    AugmentedEleventh = 1 << 18,
    PerfectTwelfth = 1 << 19,
    MinorThirteenth = 1 << 20,
    MajorThirteenth = 1 << 21,
    MinorFourteenth = 1 << 22,
    MajorFourteenth = 1 << 23,
    /// <summary>
    /// Bit 24 is the top note, so all 25 single notes fit in an int.
    /// </summary>
    DoubleOctave = 1 << 24,

    Power = Unison | PerfectFifth,
    Major = Unison | MajorThird | PerfectFifth,
    Minor = Unison | MinorThird | PerfectFifth,
    /// <summary>
    /// The augmented fifth, 8 semitones up, shares MinorSixth's bit.
    /// </summary>
    Augmented = Unison | MajorThird | MinorSixth,
    Diminished = Unison | MinorThird | Tritone,
    SuspendedSecond = Unison | MajorSecond | PerfectFifth,
    SuspendedFourth = Unison | PerfectFourth | PerfectFifth,
    Major6 = Major | MajorSixth,
    Minor6 = Minor | MajorSixth,
    Dominant = Major | MinorSeventh,
    Major7 = Major | MajorSeventh,
    Minor7 = Minor | MinorSeventh,
    MajorMinor = Minor | MajorSeventh,
    /// <summary>
    /// The diminished seventh, 9 semitones up, shares MajorSixth's bit.
    /// </summary>
    Diminished7 = Diminished | MajorSixth,
    HalfDiminished = Diminished | MinorSeventh,
    Augmented7 = Augmented | MinorSeventh,
    /// <summary>
    /// From the ninths on, chords reach into the second octave, here through bit 14.
    /// </summary>
    Dominant9 = Dominant | MajorNinth,
    Major9 = Major7 | MajorNinth,
    Minor9 = Minor7 | MajorNinth,
    Dominant11 = Dominant9 | PerfectEleventh,
    Major11 = Major9 | PerfectEleventh,
    Minor11 = Minor9 | PerfectEleventh,
    Dominant13 = Dominant11 | MajorThirteenth,
    Major13 = Major11 | MajorThirteenth,
    Minor13 = Minor11 | MajorThirteenth
}
