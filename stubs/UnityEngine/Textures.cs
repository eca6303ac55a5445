// Stand-in for Unity's textures and sprites (UnityEngine.Texture2D/Sprite), which can't be had here:
// a texture is a plain pixel array in memory (nothing is uploaded to a GPU).
namespace UnityEngine;

public enum TextureFormat { RGBA32 = 4 }
public enum FilterMode { Point, Bilinear, Trilinear }

public class Texture : Object
{
    public int width { get; protected set; }
    public int height { get; protected set; }
    public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
}

public class Texture2D : Texture
{
    private readonly Color32[] _pixels;
    public TextureFormat format { get; }

    public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
    {
        this.width = width; this.height = height; format = textureFormat;
        _pixels = new Color32[width * height];
    }

    public void SetPixels32(Color32[] colors) => Array.Copy(colors, _pixels, Math.Min(colors.Length, _pixels.Length));
    public void SetPixel(int x, int y, Color color) => _pixels[y * width + x] = color;
    /// <summary>Unity uploads the pixels to the GPU here; in memory there is nothing to do.</summary>
    public void Apply() { }
}

/// <summary>At Unity's default 100 pixels per unit; the pivot is given in pixels, as Unity reports it.</summary>
public class Sprite : Object
{
    public Texture2D texture { get; private set; }
    public Rect rect { get; private set; }
    public Vector2 pivot { get; private set; }
    private const float pixelsPerUnit = 100;
    public Bounds bounds => new(new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit, 0),
        new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));

    /// <summary>The pivot is relative to the rect (0..1).</summary>
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
        new() { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), name = texture?.name };
}

public struct Bounds
{
    public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    public Vector3 center { get; }
    public Vector3 size { get; }
}
