/*
 * Controllers for one sub-page of a TuneScreen. The generic form reports its sub-page type, which
 * AddSubPage uses as the registry key. It shows itself only while the screen's current sub-page
 * has exactly that type.
 */
#nullable enable

using System;
using IZ.Core.Contexts;
using Veldetro.Core.Sitemap;
using UnityEngine.UIElements;

namespace Lib.Behaviours;

public abstract class TuneScreenSubPageController : TuneUiController
{
  public abstract Type SubPageType { get; }

  protected TuneScreenSubPageController(IZContext context, VisualElement root)
    : base(context, root)
  {
  }

  /// <summary>
  /// Set <see cref="ITuneUi.IsVisible"/> based on what's current in <see cref="TuneScreen.CurrentSubPage"/>
  /// </summary>
  public abstract void UpdateVisibility();
}

public abstract class TuneScreenSubPageController<TSubPage> : TuneScreenSubPageController
  where TSubPage : TuneSubPage
{
  private readonly TuneScreen _screen;
  public override Type SubPageType => typeof(TSubPage);

  protected TuneScreenSubPageController(TuneScreen screen, VisualElement root)
    : base(screen.Context, root)
  {
    _screen = screen;
  }

  public override void UpdateVisibility()
  {
    // TuneScreen<T>.OpenSubPage calls this on every registered controller after each sub-page
    // change.
    IsVisible = _screen.IsOnPage<TSubPage>();
  }

  protected void OpenSubPage(TuneSubPage page)
  {
    _screen.OpenSubPage(page);
  }
}
