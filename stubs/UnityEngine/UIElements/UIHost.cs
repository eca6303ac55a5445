// Stand-in for what the engine does with UI Toolkit panels (UnityEngine.UIElements): the screen is
// drawn as text, one visible element a line, and the host's input is handed to the element named
// (or, failing a name, showing that text) among those drawn, as synchronous events.
using System.Text;

namespace UnityEngine.UIElements;

public static class UIHost
{
    private static readonly List<UIDocument> _docs = new();

    public static VisualElement Focused { get; internal set; }

    internal static void Add(UIDocument d) { _docs.Remove(d); _docs.Add(d); }
    internal static void Remove(UIDocument d) => _docs.Remove(d);

    // A document's root that was moved into another tree is drawn there, not on its own.
    private static IEnumerable<(VisualElement El, int Depth)> Drawn() =>
        _docs.ToList().Select(d => d.rootVisualElement).Where(r => r.parent == null).SelectMany(r => Drawn(r, 0));

    // Hidden subtrees and the contents of inactive tabs are not drawn.
    private static IEnumerable<(VisualElement El, int Depth)> Drawn(VisualElement e, int depth)
    {
        if (!e.IsDisplayed) yield break;
        yield return (e, depth);
        if (e is Tab && !IsActive(e)) yield break;
        foreach (var c in e.HierarchyChildren.ToList())
        foreach (var d in Drawn(c, depth + 1))
            yield return d;
    }

    private static bool IsActive(VisualElement e) => e.parent is TabView tv && tv.activeTab == e;

    public static string Render()
    {
        var sb = new StringBuilder();
        foreach (var (e, depth) in Drawn()) sb.Append(' ', depth * 2).AppendLine(Describe(e));
        return sb.ToString();
    }

    private static string Describe(VisualElement e)
    {
        var s = new StringBuilder(e.ToString());
        foreach (var c in e.GetClasses()) s.Append(" .").Append(c);
        switch (e)
        {
            case TextElement t when !string.IsNullOrEmpty(t.text): s.Append($" \"{Flat(t.text)}\""); break;
            case TextField f:
                s.Append($" {f.label ?? "value"}=\"{(f.isPasswordField ? new string('*', f.value?.Length ?? 0) : Flat(f.value))}\"");
                break;
            case DropdownField d: s.Append($" {d.label ?? "value"}=\"{d.value}\" [{string.Join("|", d.choices)}]"); break;
            case Tab tab: s.Append($" \"{tab.label}\"").Append(IsActive(tab) ? " (active)" : ""); break;
            case Image { image: not null } i: s.Append($" image={i.image.name ?? "texture"} {i.image.width}x{i.image.height}"); break;
        }
        if (e.parent is ListView lv && lv.selectedIndices.Contains(lv.Children().ToList().IndexOf(e))) s.Append(" (selected)");
        if (!e.enabledSelf) s.Append(" (disabled)");
        if (e == Focused) s.Append(" (focused)");
        return s.ToString();
    }

    private static string Flat(string text) => text?.Replace("\n", "\\n");

    private static string TextOf(VisualElement e) => e switch
    {
        TextElement t => t.text,
        Tab t => t.label,
        _ => null,
    };

    // The first drawn element with that name, else the first showing that text; null if none.
    public static VisualElement Find(string key)
    {
        var drawn = Drawn().Select(x => x.El).ToList();
        return drawn.FirstOrDefault(e => e.name == key) ?? drawn.FirstOrDefault(e => TextOf(e) == key);
    }

    private static T Require<T>(string key) where T : VisualElement
    {
        var e = Find(key) ?? throw new ArgumentException($"nothing named or showing '{key}' on screen");
        if (e is not T t) throw new ArgumentException($"'{key}' is a {e.GetType().Name}, not a {typeof(T).Name}");
        if (!e.enabledInHierarchy) throw new InvalidOperationException($"'{key}' is disabled");
        return t;
    }

    // A tab is made active; a button runs its clicked handlers; then a ClickEvent goes to the element.
    public static void Click(string key)
    {
        var e = Require<VisualElement>(key);
        if (e is Tab tab && tab.parent is TabView tv)
        {
            tv.activeTab = tab;
            return;
        }
        if (e is Button b) b.InvokeClicked();
        e.SendEvent(ClickEvent.GetPooled());
    }

    public static void Type(string key, string text)
    {
        var f = Require<TextField>(key);
        Focused = f;
        f.value = text;
    }

    public static void Key(string key, KeyCode code) =>
        Require<VisualElement>(key).SendEvent(KeyDownEvent.GetPooled(code == KeyCode.Return ? '\n' : '\0', code));

    // A dropdown takes one of its choices; a list view a row index or a row showing that text; a
    // tab view a tab's name or label; a text field the text.
    public static void Select(string key, string value)
    {
        switch (Require<VisualElement>(key))
        {
            case DropdownField d:
                if (!d.choices.Contains(value)) throw new ArgumentException($"'{value}' is not one of {string.Join("|", d.choices)}");
                d.value = value;
                break;
            case ListView lv:
                var rows = lv.Children().ToList();
                var i = int.TryParse(value, out var n) ? n
                    : rows.FindIndex(r => r.Descendants().Any(x => TextOf(x) == value));
                if (i < 0 || i >= rows.Count) throw new ArgumentException($"no row '{value}' in '{key}'");
                lv.SetSelection(i);
                break;
            case TabView tv:
                tv.activeTab = tv.Children().OfType<Tab>().FirstOrDefault(t => t.name == value || t.label == value)
                               ?? throw new ArgumentException($"no tab '{value}' in '{key}'");
                break;
            case TextField f: Type(key, value); break;
            default: throw new ArgumentException($"'{key}' can't be selected");
        }
    }
}
