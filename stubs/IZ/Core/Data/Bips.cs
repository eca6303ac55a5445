// Stand-in for the maker's IZ framework (IZ.Core.Data), which can't be had: fractions kept as
// basis points in a short (10000 = 1.0).
using System.Globalization;

namespace IZ.Core.Data;

public static class Bips
{
    public const short One = 10000;

    /// <summary>0.8 gives 8000; kept within the short's range.</summary>
    public static short FromFraction(double fraction) => (short)Math.Clamp(Math.Round(fraction * One), short.MinValue, short.MaxValue);

    public static double ToFraction(this short bips) => bips / (double)One;

    /// <summary>The percent, without its sign: 9250 gives "93", or "92.5" with 1 digit.</summary>
    public static string BipPct(this short bips, int digits = 0) =>
        (bips * 100.0 / One).ToString("F" + digits, CultureInfo.InvariantCulture);

    /// <summary>0.1234 with 2 digits gives "12.34%".</summary>
    public static string FractionPct(this double fraction, int digits) =>
        (fraction * 100).ToString("F" + digits, CultureInfo.InvariantCulture) + "%";
}
