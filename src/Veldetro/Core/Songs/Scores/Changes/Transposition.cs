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

    /// <summary>Semitones to add to a written note to get the sounding one.</summary>
    public decimal Semitones => Chromatic + 12 * OctaveChange;

    public override string ToString() => $"{Semitones:+0.##;-0.##;0} st{(Doubled ? " (doubled)" : "")}";
}
