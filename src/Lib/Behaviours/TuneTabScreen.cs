/*
 * Screen whose sub-pages are tabs of a TabView, with each tab controller linking a tab index to a
 * sub-page type. Switching tabs hides the old tab's controller and opens the matching sub-page.
 * Opening a sub-page selects its tab, shows or re-renders its controller and updates the
 * navigator's deep link.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Lib.UI;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using UnityEngine.UIElements;
using Zenject;

namespace Lib.Behaviours;

public abstract class TuneTabScreen<T> : TuneScreen<T>
where T : TuneSubPage
{
  /// <summary>
  /// ShowCurrentTab uses a controller's position in this list as its tab index, while
  /// GetTabController matches on TabIndex. Both must agree.
  /// </summary>
  protected readonly List<ITabController> _tabControllers = new();
  protected TabView? _tabView;

  /// <summary>
  /// Must run before any tab is shown, because later methods dereference _tabView with '!'. Returns
  /// the tab content elements.
  /// </summary>
  protected List<VisualElement> LoadTabView(TabView tabView)
  {
    _tabView = tabView;
    _tabView.activeTabChanged += OnTabChanged;
    return _tabView.contentContainer.Children().ToList();
  }

  private ITabController? GetTabController(int tabIndex)
  {
    return _tabControllers.FirstOrDefault(t => t.TabIndex == tabIndex);
  }
  
  private void HideTab(int tabIndex)
  {
    var controller = GetTabController(tabIndex);
    if (controller is not null)
    {
      controller.IsVisible = false;
    }
  }

  private void ShowCurrentTab(int? tabIndex = null)
  {
    if (tabIndex is not null && _tabView!.selectedTabIndex != tabIndex)
    {
      _tabView!.selectedTabIndex = (int)tabIndex;
    }
    
    // A selected index past the end of the controller list is only logged.
    if (_tabView!.selectedTabIndex >= _tabControllers.Count)
    {
      Log.Warning("[ACCT] invalid tab idx {i}", _tabView.selectedTabIndex);
      return;
    }
    var controller = _tabControllers[_tabView.selectedTabIndex];
    // An already visible controller is re-rendered; otherwise it is made visible.
    if (controller.IsVisible) {
      controller.RenderData();
    } else {
      controller.IsVisible = true;
    }
    
    if (SubPage is not null) {
      Navigator.SetCurrentPage(SubPage!.GetTuneDeepLink(), null);
    }
  }

  protected override void SetCurrentSubPageVisible(TuneDeepLink? deepLink)
  {
    var pageType = SubPage?.GetType();
    // When no tab matches the sub-page type, including a null sub-page, the first tab is used.
    // First throws if the list is empty.
    var controller = _tabControllers.FirstOrDefault(t => t.SubPageType == pageType);
    if (controller is null) {
      controller = _tabControllers.First();
      Log.Debug("[ACCT] no sub page for {type}, falling back", pageType);
    }
    ShowCurrentTab(_tabControllers.IndexOf(controller));
  }


  private void OnTabChanged(Tab previousTab, Tab newTab)
  {
    // The old tab is hidden before the new sub-page is opened, which then shows the new tab
    // through SetCurrentSubPageVisible.
    HideTab(previousTab.tabIndex);
    var controller = GetTabController(newTab.tabIndex);
    if (controller is not null)
    {
      OpenSubPage(controller.SubPageType);
    }
  }
}
