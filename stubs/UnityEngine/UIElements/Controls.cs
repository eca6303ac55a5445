// Stand-in for UI Toolkit's controls (UnityEngine.UIElements), which can't be had here: labels,
// buttons, images, text and dropdown fields that fire ChangeEvent when their value changes, scroll
// views and template containers as plain boxes, tab views with an active tab, and list views that
// make and bind one row per item and keep a selection.
using System.Collections;

namespace UnityEngine.UIElements;

public class TextElement : VisualElement
{
    public string text { get; set; }
}

public class Label : TextElement { }

public class Button : TextElement
{
    public event Action clicked;
    internal void InvokeClicked() => Guard(() => clicked?.Invoke());
}

public class Image : VisualElement
{
    public Texture image { get; set; }
}

public class ScrollView : VisualElement { }

public class TemplateContainer : VisualElement { }

public class BaseField<T> : VisualElement
{
    private T _value;
    public string label { get; set; }

    public T value
    {
        get => _value;
        set
        {
            if (EqualityComparer<T>.Default.Equals(_value, value)) return;
            var old = _value;
            _value = value;
            SendEvent(ChangeEvent<T>.GetPooled(old, value));
        }
    }

    public void SetValueWithoutNotify(T v) => _value = v;

    public bool RegisterValueChangedCallback(EventCallback<ChangeEvent<T>> callback)
    {
        RegisterCallback(callback);
        return true;
    }

    public bool UnregisterValueChangedCallback(EventCallback<ChangeEvent<T>> callback)
    {
        UnregisterCallback(callback);
        return true;
    }
}

public class TextField : BaseField<string>
{
    public bool multiline { get; set; }
    public bool isPasswordField { get; set; }
    public string text { get => value; set => this.value = value; }
}

public class DropdownField : BaseField<string>
{
    public List<string> choices { get; set; } = new();

    public int index
    {
        get => choices.IndexOf(value);
        set => this.value = value >= 0 && value < choices.Count ? choices[value] : null;
    }
}

public class Tab : VisualElement
{
    public string label { get; set; }
}

public class TabView : VisualElement
{
    private Tab _active;
    public event Action<Tab, Tab> activeTabChanged;

    private List<Tab> Tabs => Children().OfType<Tab>().ToList();

    // The first tab is active until another is chosen, or when the chosen one was removed.
    public Tab activeTab
    {
        get => _active?.parent == contentContainer ? _active : Tabs.FirstOrDefault();
        set
        {
            var old = activeTab;
            _active = value;
            if (old != value) Guard(() => activeTabChanged?.Invoke(old, value));
        }
    }

    public int selectedTabIndex
    {
        get => Tabs.IndexOf(activeTab);
        set => activeTab = Tabs[value];
    }
}

public class ListView : VisualElement
{
    private IList _items;
    private readonly List<int> _selected = new();

    /// <summary>What a row is made from when makeItem is not set.</summary>
    public VisualTreeAsset itemTemplate { get; set; }
    public Func<VisualElement> makeItem { get; set; }
    public Action<VisualElement, int> bindItem { get; set; }
    public float fixedItemHeight { get; set; }

    public event Action<IEnumerable<object>> selectionChanged;
    public event Action<IEnumerable<int>> selectedIndicesChanged;

    public ListView() => RegisterCallback<ClickEvent>(OnClick);

    // Setting the source rebuilds the rows, as Unity does.
    public IList itemsSource
    {
        get => _items;
        set { _items = value; Rebuild(); }
    }

    public int selectedIndex
    {
        get => _selected.Count > 0 ? _selected[0] : -1;
        set => SetSelection(value);
    }

    public IEnumerable<int> selectedIndices => _selected.ToList();
    public IEnumerable<object> selectedItems => _selected.Select(i => _items[i]).ToList();

    // Every row is made and bound (no virtualisation); a selection past the end is dropped.
    public void Rebuild()
    {
        Clear();
        var count = _items?.Count ?? 0;
        _selected.RemoveAll(i => i >= count);
        Func<VisualElement> make = makeItem ?? (itemTemplate != null ? itemTemplate.Instantiate : null);
        if (make == null) return;
        for (var i = 0; i < count; i++)
        {
            var row = make();
            Add(row);
            bindItem?.Invoke(row, i);
        }
    }

    public void RefreshItems()
    {
        var rows = Children().ToList();
        if (rows.Count != (_items?.Count ?? 0)) { Rebuild(); return; }
        for (var i = 0; i < rows.Count; i++) bindItem?.Invoke(rows[i], i);
    }

    public void SetSelection(int index) => SetSelection(new[] { index });

    // Listeners hear of a selection only when it changes.
    public void SetSelection(IEnumerable<int> indices)
    {
        var old = _selected.ToList();
        SetSelectionWithoutNotify(indices);
        if (!old.SequenceEqual(_selected)) Notify();
    }

    public void SetSelectionWithoutNotify(IEnumerable<int> indices)
    {
        _selected.Clear();
        _selected.AddRange(indices.Where(i => i >= 0 && i < (_items?.Count ?? 0)).Take(1));
    }

    public void ClearSelection() => SetSelection(Array.Empty<int>());

    private void Notify()
    {
        Guard(() => selectedIndicesChanged?.Invoke(selectedIndices));
        Guard(() => selectionChanged?.Invoke(selectedItems));
    }

    // A click anywhere in a row selects that row.
    private void OnClick(ClickEvent e)
    {
        var row = e.target;
        while (row != null && row.parent != this) row = row.parent;
        if (row != null) SetSelection(Children().ToList().IndexOf(row));
    }
}
