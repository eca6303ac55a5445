namespace Veldetro.Core.Sounds.Notes;

/// <summary>
/// Octaves are numbered so that octave * 12 + pitch class is the MIDI note number: middle C (C4)
/// is in octave 5.
/// </summary>
public class Octave
{
    public static readonly Octave Lowest = new(0);
    public static readonly Octave Middle = new(5);
    public static readonly Octave Highest = new(10);

    public ushort Number { get; }

    public Octave(ushort number) { Number = number; }

    public override string ToString() => Number.ToString();
}
