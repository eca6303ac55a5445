// Stand-in for Unity's UI Toolkit (UnityEngine.UIElements), which can't be had here: the element
// tree (children, names, classes, Q), the inline style as stored values (no layout) and the
// enabled/visible/focus state. Events are in Events.cs, controls in Controls.cs.
namespace UnityEngine.UIElements;

public enum DisplayStyle { Flex, None }
public enum PickingMode { Position, Ignore }
public enum LengthUnit { Pixel, Percent }

public struct Length
{
    public float value;
    public LengthUnit unit;
    public Length(float value, LengthUnit unit = LengthUnit.Pixel) { this.value = value; this.unit = unit; }
    public override string ToString() => unit == LengthUnit.Percent ? $"{value}%" : $"{value}px";
}

// A style value is unset (keyword) until a value is given; unset equals nothing but unset.
public struct StyleEnum<T> : IEquatable<StyleEnum<T>> where T : struct, Enum
{
    private readonly bool _set;
    public T value { get; }
    public StyleEnum(T v) { value = v; _set = true; }
    public static implicit operator StyleEnum<T>(T v) => new(v);
    public bool Equals(StyleEnum<T> o) => _set == o._set && EqualityComparer<T>.Default.Equals(value, o.value);
    public override bool Equals(object o) => o is StyleEnum<T> s && Equals(s);
    public override int GetHashCode() => _set ? value.GetHashCode() : -1;
    public static bool operator ==(StyleEnum<T> a, StyleEnum<T> b) => a.Equals(b);
    public static bool operator !=(StyleEnum<T> a, StyleEnum<T> b) => !a.Equals(b);
    public override string ToString() => _set ? value.ToString() : "unset";
}

public struct StyleLength
{
    private readonly bool _set;
    public Length value { get; }
    public StyleLength(Length v) { value = v; _set = true; }
    public static implicit operator StyleLength(Length v) => new(v);
    public static implicit operator StyleLength(float v) => new(new Length(v));
    public override string ToString() => _set ? value.ToString() : "unset";
}

public struct StyleFloat
{
    private readonly bool _set;
    public float value { get; }
    public StyleFloat(float v) { value = v; _set = true; }
    public static implicit operator StyleFloat(float v) => new(v);
    public override string ToString() => _set ? value.ToString() : "unset";
}

public struct StyleBackground
{
    public Texture2D texture { get; }
    public StyleBackground(Texture2D t) { texture = t; }
    public static implicit operator StyleBackground(Texture2D t) => new(t);
}

/// <summary>
/// This stub's IStyle has only these nine properties, and values set here are only stored, never
/// laid out. Unity's IStyle has many more, such as colours, padding and flex direction.
/// </summary>
public interface IStyle
{
    StyleEnum<DisplayStyle> display { get; set; }
    StyleLength marginLeft { get; set; }
    StyleLength marginTop { get; set; }
    StyleLength marginRight { get; set; }
    StyleLength marginBottom { get; set; }
    StyleLength width { get; set; }
    StyleLength maxHeight { get; set; }
    StyleFloat flexGrow { get; set; }
    StyleBackground backgroundImage { get; set; }
}

internal class InlineStyle : IStyle
{
    public StyleEnum<DisplayStyle> display { get; set; }
    public StyleLength marginLeft { get; set; }
    public StyleLength marginTop { get; set; }
    public StyleLength marginRight { get; set; }
    public StyleLength marginBottom { get; set; }
    public StyleLength width { get; set; }
    public StyleLength maxHeight { get; set; }
    public StyleFloat flexGrow { get; set; }
    public StyleBackground backgroundImage { get; set; }
}

public partial class VisualElement
{
    private readonly List<VisualElement> _children = new();
    private readonly List<string> _classes = new();

    public string name { get; set; }
    public VisualElement parent { get; private set; }
    public IStyle style { get; } = new InlineStyle();
    public bool visible { get; set; } = true;
    public int tabIndex { get; set; }
    public PickingMode pickingMode { get; set; }

    // The project sets enabledSelf as well as calling SetEnabled; both store the same flag.
    public bool enabledSelf { get; set; } = true;
    public bool enabledInHierarchy => enabledSelf && (parent?.enabledInHierarchy ?? true);
    public void SetEnabled(bool value) => enabledSelf = value;

    /// <summary>
    /// Any element takes focus here, even a hidden, disabled or detached one. Unity's Focus only
    /// moves focus to an element that is focusable and able to take it.
    /// </summary>
    public void Focus() => UIHost.Focused = this;

    public virtual VisualElement contentContainer => this;
    public int childCount => contentContainer._children.Count;
    public IEnumerable<VisualElement> Children() => contentContainer._children.ToList();
    internal IReadOnlyList<VisualElement> HierarchyChildren => _children;

    public void Add(VisualElement child) => Insert(childCount, child);

    public void Insert(int index, VisualElement child)
    {
        var host = contentContainer;
        child.RemoveFromHierarchy();
        host._children.Insert(Math.Min(index, host._children.Count), child);
        child.parent = host;
    }

    public void Remove(VisualElement child)
    {
        if (child?.parent != contentContainer) throw new ArgumentException("element is not a child");
        child.RemoveFromHierarchy();
    }

    public void Clear()
    {
        foreach (var c in contentContainer._children) c.parent = null;
        contentContainer._children.Clear();
    }

    public void RemoveFromHierarchy()
    {
        parent?._children.Remove(this);
        parent = null;
    }

    public IEnumerable<string> GetClasses() => _classes;
    public bool ClassListContains(string c) => _classes.Contains(c);
    public void AddToClassList(string c) { if (!_classes.Contains(c)) _classes.Add(c); }
    public void RemoveFromClassList(string c) => _classes.Remove(c);
    public void EnableInClassList(string c, bool enable) { if (enable) AddToClassList(c); else RemoveFromClassList(c); }

    // Pre-order search that includes this element, as UQuery does.
    public T Q<T>(string name = null, string className = null) where T : VisualElement =>
        Descendants().OfType<T>().FirstOrDefault(e =>
            (name == null || e.name == name) && (className == null || e.ClassListContains(className)));

    public VisualElement Q(string name = null, string className = null) => Q<VisualElement>(name, className);

    internal IEnumerable<VisualElement> Descendants()
    {
        yield return this;
        foreach (var c in _children.ToList())
        foreach (var d in c.Descendants())
            yield return d;
    }

    internal bool IsDisplayed => style.display != DisplayStyle.None && visible;

    public override string ToString() => GetType().Name + (name != null ? " #" + name : "");
}
