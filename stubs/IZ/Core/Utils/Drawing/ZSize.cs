// Stand-in for the maker's IZ framework (IZ.Core.Utils.Drawing), which can't be had: a width and a
// height, settable.
namespace IZ.Core.Utils.Drawing;

public class ZSize
{
    public float Width { get; set; }
    public float Height { get; set; }

    public ZSize() { }
    public ZSize(float width, float height) { Width = width; Height = height; }

    public override string ToString() => $"{Width:0.#}x{Height:0.#}";
}
