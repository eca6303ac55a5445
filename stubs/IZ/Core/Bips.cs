// Stand-in for the maker's IZ framework (IZ.Core.Bips), which can't be had: fractions stored as
// whole basis points (1.0 is 10000).
namespace IZ.Core;

public static class Bips
{
    public static short FromFraction(double fraction) => (short)Math.Round(fraction * 10000);
}
