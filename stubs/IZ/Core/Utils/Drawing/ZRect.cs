// Stand-in for the maker's IZ framework (IZ.Core.Utils.Drawing), which can't be had: a rectangle
// from its lower-left corner (y grows upward); its size is an object of its own, so setting
// Rect.Size.Height changes the rectangle.
namespace IZ.Core.Utils.Drawing;

public class ZRect
{
    public float X { get; set; }
    public float Y { get; set; }
    public ZSize Size { get; set; } = new();

    public float Width { get => Size.Width; set => Size.Width = value; }
    public float Height { get => Size.Height; set => Size.Height = value; }
    public float Top => Y + Height;
    public float Right => X + Width;

    public ZRect() { }
    public ZRect(float x, float y, float width, float height) { X = x; Y = y; Size = new ZSize(width, height); }

    /// <summary>The smallest rectangle holding all the points.</summary>
    public static ZRect Around(IEnumerable<ZPoint> points)
    {
        var p = points.ToList();
        if (p.Count == 0) return new ZRect();
        float x = p.Min(q => q.X), y = p.Min(q => q.Y);
        return new ZRect(x, y, p.Max(q => q.X) - x, p.Max(q => q.Y) - y);
    }

    public override string ToString() => $"[{X:0.#}, {Y:0.#} {Size}]";
}
