// Stand-in for the maker's IZ framework (IZ.Core.Utils.Drawing), which can't be had: a shape made
// of closed polygons (contours), filled even-odd.
namespace IZ.Core.Utils.Drawing;

public class ZPath
{
    private readonly List<List<ZPoint>> _contours = new();

    public ZRect Bounds => ZRect.Around(_contours.SelectMany(c => c));

    public IEnumerable<IEnumerable<ZPoint>> GetContours() => _contours;

    public ZPath AddContour(IEnumerable<ZPoint> points)
    {
        _contours.Add(points.ToList());
        return this;
    }
}
