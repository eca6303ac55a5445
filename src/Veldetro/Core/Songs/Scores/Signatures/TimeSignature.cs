namespace Veldetro.Core.Songs.Scores.Signatures;

/// <summary>Beats in a measure (numerator) of a note value (denominator: 4 is a quarter).</summary>
public class TimeSignature
{
    public ushort Numerator { get; set; } = 4;
    public ushort Denominator { get; set; } = 4;
    public ushort? InterchangeableNumerator { get; private set; }
    public ushort? InterchangeableDenominator { get; private set; }

    /// <summary>A second signature shown alongside, as in 3/4 (6/8).</summary>
    public void MakeInterchangeable(ushort? numerator, ushort? denominator)
    {
        InterchangeableNumerator = numerator;
        InterchangeableDenominator = denominator;
    }

    /// <summary>The length of a full measure in divisions of a quarter: 3/4 with 4 divisions is 12.</summary>
    public long GetMeasureBeatDuration(long divisions) => Numerator * divisions * 4 / Denominator;

    public override bool Equals(object obj) => obj is TimeSignature t && t.Numerator == Numerator && t.Denominator == Denominator;

    public override int GetHashCode() => Numerator << 16 | Denominator;

    public override string ToString() => $"{Numerator}/{Denominator}";
}
