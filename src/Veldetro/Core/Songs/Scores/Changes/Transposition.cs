/*
 * Holds a MusicXML transpose element's values, fixed at construction: chromatic semitones as a
 * decimal so fractional steps fit, diatonic steps, octave change and the doubled flag.
 */
namespace Veldetro.Core.Songs.Scores.Changes;

/// <summary>How far written notes are from sounding ones (MusicXML transpose).</summary>
public class Transposition
{
    public decimal Chromatic { get; }
    public int Diatonic { get; }
    public int OctaveChange { get; }
    public bool Doubled { get; }

    public Transposition(decimal chromatic, int diatonic = 0, int octaveChange = 0, bool doubled = false)
    {
        Chromatic = chromatic;
        Diatonic = diatonic;
        OctaveChange = octaveChange;
        Doubled = doubled;
    }

    /// <summary>
    /// Each nonzero number gets a sign and zero prints bare: chromatic 2.5, diatonic -1 and no
    /// octave change give "+2.5st -1d 0o".
    /// </summary>
    public override string ToString() => $"{Chromatic:+0.##;-0.##;0}st {Diatonic:+0;-0;0}d {OctaveChange:+0;-0;0}o{(Doubled ? " doubled" : "")}";
}
