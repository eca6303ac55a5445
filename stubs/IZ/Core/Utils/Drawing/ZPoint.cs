// Stand-in for the maker's IZ framework (IZ.Core.Utils.Drawing), which can't be had: a point, its
// coordinates settable.
namespace IZ.Core.Utils.Drawing;

public class ZPoint
{
    public float X { get; set; }
    public float Y { get; set; }

    public ZPoint() { }
    public ZPoint(float x, float y) { X = x; Y = y; }

    public override string ToString() => $"({X:0.#}, {Y:0.#})";
}
