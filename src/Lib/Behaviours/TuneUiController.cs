#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Lib.UI;
using UnityEngine.UIElements;

namespace Lib.Behaviours;

/// <summary>
/// Controller of one element of a view: finds its children, owns child controllers and button
/// callbacks, and lets both go when disposed.
/// </summary>
public class TuneUiController : TuneUiControllerBase
{
  private readonly List<TuneUiControllerBase> _controllers = new();
  private readonly List<(Button, Action)> _buttonCallbacks = new();

  public VisualElement Root { get; }
  public override VisualElement RootElement => Root;
  public bool IsDisposed { get; private set; }

  public TuneUiController(IZContext context, VisualElement root)
    : base(context)
  {
    Root = root;
  }

  public TE? Q<TE>(string? name = null, string? className = null)
    where TE : VisualElement
  {
    return Root.TuneQuery<TE>(Context, name, className);
  }

  public VisualElement? Q(string? name = null, string? className = null) => Q<VisualElement>(name, className);

  public override void RenderData()
  {
    foreach (var controller in _controllers.ToList()) controller.RenderData();
  }

  protected List<TC> GetControllers<TC>()
    where TC : TuneUiControllerBase
  {
    return _controllers.OfType<TC>().ToList();
  }

  protected TC AddController<TC>(TC controller)
    where TC : TuneUiControllerBase
  {
    _controllers.Add(controller);
    controller.RenderData();
    return controller;
  }

  /// <summary>
  /// Disposes the controller; returns null so callers can write field = RemoveController(field).
  /// </summary>
  protected TC? RemoveController<TC>(TC? controller)
    where TC : TuneUiControllerBase
  {
    if (controller is null) return null;
    _controllers.Remove(controller);
    controller.Dispose();
    return null;
  }

  protected void AddButtonCallback(Button btn, Action callback)
  {
    btn.clicked += callback;
    _buttonCallbacks.Add((btn, callback));
  }

  public override void Dispose()
  {
    if (IsDisposed) return;
    IsDisposed = true;
    foreach (var controller in _controllers.ToList()) controller.Dispose();
    _controllers.Clear();
    foreach (var (btn, callback) in _buttonCallbacks) btn.clicked -= callback;
    _buttonCallbacks.Clear();
    base.Dispose();
  }
}

/// <summary>
/// Controller whose root is a known element type.
/// </summary>
public class TuneUiController<TEl> : TuneUiController
  where TEl : VisualElement
{
  public new TEl Root => (TEl)base.Root;

  public TuneUiController(IZContext context, TEl root)
    : base(context, root)
  {
  }
}

/// <summary>
/// Controller showing one data item; setting the item renders it at once when the controller is
/// visible.
/// </summary>
public class TuneUiItemController<T> : TuneUiController
{
  private T? _itemData;

  public T? ItemData
  {
    get => _itemData;
    set
    {
      _itemData = value;
      if (IsVisible) RenderData();
    }
  }

  public TuneUiItemController(IZContext context, VisualElement root)
    : base(context, root)
  {
  }
}

/// <summary>
/// A row of a ListController.
/// </summary>
public class ListItemController<T> : TuneUiItemController<T>
{
  public T Item => ItemData!;

  public ListItemController(IZContext context, VisualElement root)
    : base(context, root)
  {
  }
}

/// <summary>
/// Shows one controller per item inside its root, reusing the controllers it made before: the
/// first ones get the new items, the extra ones are hidden.
/// </summary>
public abstract class TuneUiItemPoolController<TItem, TController, TEl> : TuneUiController<TEl>
  where TController : TuneUiItemController<TItem>
  where TEl : VisualElement
{
  private readonly List<TController> _pool = new();

  protected TuneUiItemPoolController(IZContext context, TEl root)
    : base(context, root)
  {
  }

  protected abstract TController CreateControllerForItem(TItem item);

  public void SetItems(params TItem[] items)
  {
    for (var i = 0; i < items.Length; i++)
    {
      if (i < _pool.Count)
      {
        _pool[i].IsVisible = true;
        _pool[i].ItemData = items[i];
        continue;
      }
      var controller = CreateControllerForItem(items[i]);
      Root.Add(controller.Root);
      _pool.Add(AddController(controller));
    }
    for (var i = items.Length; i < _pool.Count; i++) _pool[i].IsVisible = false;
  }
}

/// <summary>
/// Binds a ListView to a list of items: one row controller a row, made by CreateController, and
/// the callback hears of the item picked.
/// </summary>
public abstract class ListController<TItem, TController> : TuneUiController<ListView>
  where TController : ListItemController<TItem>
{
  private List<TItem> _items;
  private readonly Dictionary<VisualElement, TController> _rows = new();
  private readonly Action<TItem>? _callback;

  /// <summary>
  /// Setting the items shows them at once.
  /// </summary>
  public List<TItem> Items
  {
    get => _items;
    set
    {
      _items = value ?? new List<TItem>();
      RenderData();
    }
  }

  protected ListController(IZContext context, ListView list, Action<TItem>? callback = null, params TItem[] items)
    : base(context, list)
  {
    _callback = callback;
    _items = items.ToList();
    list.makeItem = MakeRow;
    list.bindItem = BindRow;
    list.selectionChanged += OnSelectionChanged;
    list.itemsSource = _items;
  }

  protected abstract TController CreateController(VisualElement container);

  public TItem AddItem(TItem item)
  {
    _items.Add(item);
    RenderData();
    return item;
  }

  private VisualElement MakeRow()
  {
    var row = Root.itemTemplate?.Instantiate() ?? new VisualElement();
    _rows[row] = CreateController(row);
    return row;
  }

  private void BindRow(VisualElement row, int index)
  {
    if (_rows.TryGetValue(row, out var controller)) controller.ItemData = _items[index];
  }

  private void OnSelectionChanged(IEnumerable<object> selected)
  {
    if (selected.FirstOrDefault() is TItem item) _callback?.Invoke(item);
  }

  public override void RenderData()
  {
    if (Root.itemsSource != _items) Root.itemsSource = _items;
    else Root.RefreshItems();
    // Rows dropped by a rebuild take their controllers with them.
    var shown = Root.Children().ToHashSet();
    foreach (var row in _rows.Keys.Where(r => !shown.Contains(r)).ToList())
    {
      _rows[row].Dispose();
      _rows.Remove(row);
    }
    base.RenderData();
  }

  public override void Dispose()
  {
    Root.selectionChanged -= OnSelectionChanged;
    foreach (var controller in _rows.Values) controller.Dispose();
    _rows.Clear();
    base.Dispose();
  }
}

public interface IDataControllerFactory<in T, out TController>
{
  TController CreateController(T data);
}

/// <summary>
/// A scroll view of titled sections, each a row of controllers made by the factory, one per item.
/// </summary>
public class HorizontalSectionsController<T, TController> : TuneUiController<ScrollView>
  where TController : TuneUiController
{
  private readonly IDataControllerFactory<T, TController> _factory;
  private readonly Dictionary<string, List<TController>> _sections = new();

  public HorizontalSectionsController(IZContext context, ScrollView root, IDataControllerFactory<T, TController> factory)
    : base(context, root)
  {
    _factory = factory;
  }

  /// <summary>
  /// Fills the section of this title with the items, replacing what it held; a new title adds a
  /// section at the end.
  /// </summary>
  public void SetSection(string title, params T[] items)
  {
    var section = Root.Q<VisualElement>(title, "section");
    if (section == null)
    {
      section = new VisualElement { name = title };
      section.AddToClassList("section");
      section.Add(new Label { text = title });
      var itemsRow = new VisualElement();
      itemsRow.AddToClassList("section-items");
      section.Add(itemsRow);
      Root.Add(section);
    }
    var row = section.Q<VisualElement>(className: "section-items")!;
    if (_sections.TryGetValue(title, out var old))
    {
      foreach (var controller in old) RemoveController(controller);
    }
    row.RemoveAllChildren();
    _sections[title] = items.Select(item =>
    {
      var controller = _factory.CreateController(item);
      row.Add(controller.Root);
      return AddController(controller);
    }).ToList();
  }
}
