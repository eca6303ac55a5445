using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Utils;

namespace Veldetro.Core.Engraving.Engravings;

internal static class FrameRects
{
    public static bool Overlaps(this ZRect a, ZRect b, float padding) =>
        a.X < b.Right && b.X < a.Right && a.Y < b.Top + padding && b.Y < a.Top + padding;

    /// <summary>
    /// Lifts each frame, left to right, above every earlier one it overlaps (padding apart), and
    /// returns the most any frame was lifted.
    /// </summary>
    public static float ResolveOverlaps<T>(this List<T> frames, float padding) where T : IFrameRect
    {
        var placed = new List<T>();
        var lifted = 0f;
        foreach (var frame in frames.OrderBy(f => f.Rect.X))
        {
            var start = frame.Rect.Y;
            for (var over = placed.FirstOrDefault(p => frame.Rect.Overlaps(p.Rect, padding)); over != null;
                 over = placed.FirstOrDefault(p => frame.Rect.Overlaps(p.Rect, padding)))
                frame.Rect.Y = over.Rect.Top + padding;
            lifted = Math.Max(lifted, frame.Rect.Y - start);
            placed.Add(frame);
        }
        return lifted;
    }
}
