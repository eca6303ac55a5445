/*
 * Screen whose sub-pages are all of type T. OpenSubPage checks the type and stores it, then has
 * every registered controller update its visibility. If the link asks to launch, it starts
 * playback without awaiting. HandleDeepLink waits for inflation and finds the sub-page from the
 * link's path parts after the first. It opens that sub-page and then runs the base handler, so
 * CreateCurrentPage includes the new sub-page.
 */
#nullable enable

using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Zenject;

namespace Lib.Behaviours;

public abstract class TuneScreen<T> : TuneScreen
where T : TuneSubPage
{
  public abstract TuneSitePage<T> SitePage { get; }

  public override TuneSitePage Page => SitePage;
  
  public override TuneSubPage? CurrentSubPage => SubPage;
  
  public T? SubPage { get; private set; }

  public override TuneDeepLink GetCurrentDeepLink()
  {
    return SubPage?.GetTuneDeepLink() ?? base.GetCurrentDeepLink();
  }
  
  public override TuneSubPage? GetPageForSubPath(params string[] components)
  {
    return SitePage.GetSubPage(components);
  }
  
  protected virtual void SetCurrentSubPageVisible(TuneDeepLink? deepLink)
  {
    foreach (var controller in SubPageControllers.Values)
    {
      controller.UpdateVisibility();
    }
  }

  public void OpenSubPage<TS>()
    where TS : T
  {
    OpenSubPage(SitePage.GetSubPage<TS>());
  }

  public void OpenSubPage(Type subPageType)
  {
    OpenSubPage(SitePage.GetSubPage(subPageType));
  }
  
  public override void OpenSubPage(TuneSubPage? subPage, TuneDeepLink? deepLink = null)
  {
    // Null is allowed and clears the sub-page. Any instance that is not a T throws.
    if (subPage is not null and not T)
    {
      throw new ArgumentException($"{subPage.GetType().Name} is not a {typeof(T).Name}");
    }
    
    SubPage = (T?)subPage;
    base.OpenSubPage(subPage);
    SetCurrentSubPageVisible(deepLink);

    if (deepLink?.ShouldLaunch == true)
    {
      LaunchDeepLinkHash(deepLink).Forget();
    }
  }

  protected virtual async UniTask LaunchDeepLinkHash(TuneDeepLink deepLink)
  {
    // Only a playable id starts anything. A watchable id or any other hash is just logged.
    if (deepLink.PlayableId is not null)
    {
      await PlayPlayableId(deepLink.PlayableId!);
      return;
    }
    if (deepLink.WatchableId is not null)
    {
      Log.Warning("[DL] TODO: implement watch {id}", deepLink.WatchableId);
      return;
    }
    
    Log.Warning("[DL] unknown launch hash: {hash}", deepLink.Hash);
  }

  protected override TuneCurrentPage CreateCurrentPage(TuneDeepLink? deepLink = null)
  {
    var page = base.CreateCurrentPage(deepLink);
    // The content is the sub-page set by OpenSubPage, which HandleDeepLink calls before the base
    // handler.
    page.SetContent(CurrentSubPage);
    return page;
  }

  protected virtual TuneSubPage? GetSubPage(TuneDeepLink link)
  {
    // Skips the first part. Parts ["a","b","c"] look up sub-path ["b","c"], and fewer than two
    // parts means no sub-page.
    return link.Parts.Length >= 2 ? SitePage.GetSubPage(link.Parts.Skip(1).ToArray()) : default;
  }
  
  public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
  {
    await UniTask.WaitUntil(() => IsInflated);

    OpenSubPage(GetSubPage(link), link);
    await base.HandleDeepLink(link, isWebNav);
  }
}
