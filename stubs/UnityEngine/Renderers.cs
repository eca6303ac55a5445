// Stand-in for Unity's 2D renderers and collider (UnityEngine.SpriteRenderer/LineRenderer/Gradient/
// BoxCollider2D), which can't be had here: plain data, nothing is drawn. As in Unity, colorGradient and
// its key arrays are handed out as copies.
namespace UnityEngine;

public class Renderer : Component
{
    public int sortingOrder { get; set; }
}

public class SpriteRenderer : Renderer
{
    public Sprite sprite { get; set; }
    public Color color { get; set; } = Color.white;
    public Vector2 size { get; set; }
}

public class LineRenderer : Renderer
{
    private readonly Vector3[] _positions = new Vector3[2];
    private Gradient _gradient = new();
    public float startWidth { get; set; } = 1;
    public float widthMultiplier { get; set; } = 1;
    public int numCapVertices { get; set; }
    public Color startColor { get; set; } = Color.white;
    public Color endColor { get; set; } = Color.white;
    public Gradient colorGradient { get => _gradient.Copy(); set => _gradient = value.Copy(); }

    public void SetPosition(int index, Vector3 position)
    {
        if (index < 0 || index >= _positions.Length) Debug.LogError($"LineRenderer.SetPosition index {index} out of bounds");
        else _positions[index] = position;
    }
}

public struct GradientColorKey
{
    public Color color;
    public float time;
    public GradientColorKey(Color col, float time) { color = col; this.time = time; }
}

public struct GradientAlphaKey
{
    public float alpha, time;
    public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
}

/// <summary>Starts, as Unity's does, white and opaque from 0 to 1.</summary>
public class Gradient
{
    private GradientColorKey[] _colors = { new(Color.white, 0), new(Color.white, 1) };
    private GradientAlphaKey[] _alphas = { new(1, 0), new(1, 1) };
    public GradientColorKey[] colorKeys { get => (GradientColorKey[])_colors.Clone(); set => _colors = (GradientColorKey[])value.Clone(); }
    public GradientAlphaKey[] alphaKeys { get => (GradientAlphaKey[])_alphas.Clone(); set => _alphas = (GradientAlphaKey[])value.Clone(); }
    internal Gradient Copy() => new() { _colors = _colors, _alphas = _alphas };
}

public class Collider2D : Behaviour { }
public class BoxCollider2D : Collider2D { }
