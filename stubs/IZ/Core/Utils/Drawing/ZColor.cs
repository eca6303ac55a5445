// Stand-in for the maker's IZ framework (IZ.Core.Utils.Drawing), which can't be had: a color as
// red, green, blue and alpha bytes.
namespace IZ.Core.Utils.Drawing;

public readonly record struct ZColor(byte R, byte G, byte B, byte A = 255);
