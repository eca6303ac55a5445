using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving.Engravings.Utils;

/// <summary>Something laid out in a rectangle.</summary>
internal interface IFrameRect
{
    ZRect Rect { get; }
}
