/*
 * MonoBehaviour base that builds a UI Toolkit view from the UIDocument on the same GameObject and
 * manages its lifecycle. Start inflates the UI, and so does OnEnable once the behaviour has
 * started. Inflating runs the subclass's InflateUI, applies safe-area margins and the DPI class,
 * sets the initial hidden state and renders data if visible. OnDisable marks the UI as not
 * inflated, so enabling it again rebuilds it. The hidden state drives the root's display style and
 * the visibility hooks, and Update keeps the margins matched to the screen. Child controllers and
 * button handlers are tracked so Dispose can release them.
 */
#nullable enable

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Lib.UI;
using UnityEngine;
using UnityEngine.UIElements;
using Debug = UnityEngine.Debug;

namespace Lib.Behaviours
{
  /// <summary>
  ///   MonoBehaviour to simplify creating UI for your derived class using UI Toolkit.
  ///   Your derived class must implement the `InflateUI` method.
  /// </summary>
  [RequireComponent(typeof(UIDocument))]
  public abstract class TuneUiBehaviour : TuneBehaviour
  {
    private UIDocument? _uiDocument;
    private TuneUnityNavigator? _nav;

    protected readonly List<TuneUiControllerBase> _controllers = new();
    private readonly Dictionary<Button, Action> _buttonClickHandlers = new();

    private bool _isInflated;
    /// <summary>
    /// Per-instance record used to skip unchanged safe areas each frame.
    /// </summary>
    private Rect _lastSafeArea;

    protected UIDocument? UI => EnsureUI();

    private UIDocument EnsureUI()
    {
      if (_uiDocument == null)
      {
        var doc = GetComponent<UIDocument>() ??
                  throw new InternalZException(Context, "No UI Document on " + GetType().Name);
        _uiDocument = doc;
        return doc;
      }

      return _uiDocument;
    }

    internal VisualElement Root => UI!.rootVisualElement;

    protected TuneUnityNavigator Navigator => _nav ??= Context.GetRequiredService<TuneUnityNavigator>();

    protected abstract void InflateUI();

    /// <summary>
    /// True only after DoInflate finishes and while the document is cached. OnDisable resets it.
    /// </summary>
    public bool IsInflated => _isInflated && _uiDocument != null;
    public virtual bool IsReady => IsInflated;

    protected virtual bool DefaultHidden => false;

    protected virtual void RenderData()
    {
      foreach (var controller in _controllers)
      {
        controller.RenderData();
      }
    }

    protected TE? Q<TE>(string? n = null, string? className = null)
      where TE : VisualElement
    {
      return Root.TuneQuery<TE>(Context, n, className);
    }

    protected VisualElement? Q(string? n = null, string? className = null) => Q<VisualElement>(n, className);

    protected TC? GetController<TC>()
      where TC : TuneUiControllerBase
    {
      return _controllers.FirstOrDefault(c => c is TC) as TC;
    }

    protected List<TC> GetControllers<TC>()
      where TC : TuneUiControllerBase
    {
      return _controllers.Where(c => c is TC).Cast<TC>().ToList();
    }

    protected TC EnsureController<TC>(Func<TC> factory)
      where TC : TuneUiControllerBase
    {
      var existing = GetController<TC>();
      if (existing is not null)
      {
        return existing;
      }

      var controller = factory();
      AddController(controller);
      return controller;
    }

    protected TC AddController<TC>(TC controller)
      where TC : TuneUiControllerBase
    {
      _controllers.Add(controller);
      // A new controller renders right away, whether or not the screen is visible.
      controller.RenderData();
      return controller;
    }

    /// <summary>
    /// Always returns null, so a caller can write field = RemoveController(field).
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
      // Dictionary.Add throws if the same button is registered twice.
      _buttonClickHandlers.Add(btn, callback);
    }

    protected async UniTask Activate(bool show = true)
    {
      // Returns early only when the object is active and inflated, and either showing is not asked
      // for or the screen is already shown. Otherwise it activates the object, waits for inflation
      // and then shows if asked.
      if (gameObject.activeSelf)
      {
        if (!show || !IsHidden)
        {
          if (IsInflated)
          {
            return;
          }
        }
      }

      gameObject.SetActive(true);
      await UniTask.WaitUntil(() => IsInflated);
      if (show) IsHidden = false;
    }

    private bool _isHidden;

    public bool IsHidden
    {
      get => _isHidden;
      set
      {
        // Showing activates the GameObject first. Hooks and display update only once inflated, and
        // before that DoInflate applies the stored state. OnBecameHidden fires only on a
        // shown-to-hidden change, but OnBecameVisible fires on every set to shown.
        var old = _isHidden;
        _isHidden = value;
        if (!_isHidden && !gameObject.activeSelf)
        {
          gameObject.SetActive(true);
        }

        if (IsInflated)
        {
          if (_isHidden && !old)
          {
            OnBecameHidden();
          }

          if (!_isHidden)
          {
            OnBecameVisible();
          }

          UpdateVisibility();
        }
      }
    }

    public bool IsVisible
    {
      get => !IsHidden;
      set => IsHidden = !value;
    }

    protected virtual void UpdateVisibility()
    {
      UI!.rootVisualElement.style.display = IsHidden ? DisplayStyle.None : DisplayStyle.Flex;
    }

    protected virtual void ApplySafeArea(Rect safeArea)
    {
      // Unity's safe area is in pixels with its origin at the bottom left, so the top margin is
      // height minus yMax. For example, height 2000 and yMax 1900 give 100 pixels before
      // conversion to points.
      Root.style.marginLeft = VisualElements.PixelsToPoints(safeArea.xMin);
      Root.style.marginTop = VisualElements.PixelsToPoints(Screen.height - safeArea.yMax);
      Root.style.marginRight = VisualElements.PixelsToPoints(Screen.width - safeArea.xMax);
      Root.style.marginBottom = VisualElements.PixelsToPoints(safeArea.yMin);
    }

    /// <summary>
    /// Static and shared by all instances, used only so that each new area is logged once.
    /// </summary>
    private static Rect _safeArea;

    private void ApplySafeArea()
    {
      var area = Screen.safeArea;
      if (_lastSafeArea == area) return;

      ApplySafeArea(area);
      if (_safeArea != area)
      {
        Log.Debug("[SAFE] {w}x{h} @{dpi} - {area} = {left} {top} {right} {bottom}",
          Screen.width, Screen.height, Screen.dpi, area,
          Root.style.marginLeft, Root.style.marginTop, Root.style.marginRight, Root.style.marginBottom);
        _safeArea = area;
      }

      _lastSafeArea = area;
    }

    private void DoInflate()
    {
      if (IsInflated) return;
      InflateUI();

      // The explicit call always applies margins. The parameterless call then records
      // _lastSafeArea, so Update skips an unchanged area.
      ApplySafeArea(Screen.safeArea);
      ApplySafeArea();

      Root.SetDpiClass();
      Root.pickingMode = PickingMode.Ignore;

      EnsureUI();

      // Runs while _isInflated is still false, so the setter skips its hooks. The RenderData and
      // UpdateVisibility calls here cover that.
      IsHidden = DefaultHidden;
      if (IsVisible)
      {
        RenderData();
      }

      UpdateVisibility();
      // Set last, so IsInflated waiters resume only after the whole build.
      _isInflated = true;
    }

    private void ResetUI()
    {
      _uiDocument = null;
      _isInflated = false;
      DoInflate();
    }

    protected override IEnumerator Start()
    {
      yield return base.Start();
      
      var sw = Stopwatch.StartNew();
      
      Log.Debug("[UI] starting {type}", GetType().Name);
      
      if (!IsInflated)
      {
        DoInflate();
      }
      
      // Warns when starting, including inflation, took over 50 ms.
      if (sw.ElapsedMilliseconds > 50)
      {
        Log.Warning("[UI] starting {type} took {ms}ms (visible={vis})", GetType().Name, sw.ElapsedMilliseconds, IsVisible);
      }
      
      Log.Debug("[UI] started {type}", GetType().Name);
    }

    public virtual void OnBecameVisible()
    {
      RenderData();
    }

    public virtual void OnBecameHidden()
    {
    }

    protected virtual void OnDisable()
    {
      // Forces a fresh inflation the next time the object is enabled.
      _isInflated = false;
    }

    protected virtual void OnEnable()
    {
      // Before Start has run, the first inflation is left to Start.
      if (IsStarted && !IsInflated)
      {
        DoInflate();
      }
    }
    
    protected virtual void Update()
    {
      if (!IsInflated) return;
      ApplySafeArea();
      Root.SetDpiClass();
    }

    public override void Dispose()
    {
      // Iterates over a copy, then clears and unsubscribes the button callbacks before base
      // disposal.
      foreach (var controller in _controllers.ToList())
      {
        controller.Dispose();
      }

      _controllers.Clear();

      var handlers = _buttonClickHandlers.ToList();
      _buttonClickHandlers.Clear();
      foreach (var (btn, callback) in handlers)
      {
        btn.clicked -= callback;
      }

      base.Dispose();
    }
  }
}
