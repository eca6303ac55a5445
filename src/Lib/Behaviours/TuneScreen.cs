/*
 * Base for a full screen tied to one site page. It takes its login and admin rules and its
 * category from that page, and it sends deep links to the navigator. It also keeps a registry of
 * sub-page controllers keyed by sub-page type, and it starts play sessions. HandleDeepLink sets
 * the navigator's current page first, then waits until the UI is inflated before rendering. Both
 * play entry points go through PrepareToPlay. OnBeginningToPlay hides the screen, and the screen
 * is shown again once the awaited play call returns.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Pages.Play;
using Pages.WebPages;
using Veldetro.Core.Clients;
using Veldetro.Core.Songs;
using Veldetro.Core.Sitemap;
using Zenject;

namespace Lib.Behaviours;

public abstract class TuneScreen : TuneUiBehaviour, IPlayBehaviourDelegate, IWebPageControllerDelegate
{
  /// <summary>
  /// Zenject calls this on injection. It activates the GameObject so the Unity lifecycle, and with
  /// it UI inflation in Start, can begin even though screens default to hidden.
  /// </summary>
  [Inject]
  public void InitializeScreen()
  {
    gameObject.SetActive(true);
  }
  
  public abstract TuneSitePage Page { get; }
  
  /// <summary>
  /// Any role above Visitor means the user must be signed in.
  /// </summary>
  public bool LoginRequired => Page.MinimumRoleRequired > ZUserRole.Visitor;
  /// <summary>
  /// Any role of Admin or above counts as admin, so higher roles pass this check too.
  /// </summary>
  public bool AdminRequired => Page.MinimumRoleRequired >= ZUserRole.Admin;

  public TuneSiteCategory Category => Page.Category;
  
  // whether the URL should change to reflect this screen/page; relevant for desktop
  public virtual bool ShouldChangeUrl => true;
  public virtual bool RequiresInstruments => false;
  
  public virtual bool ShouldSavePageDeeplink => true;

  protected override bool DefaultHidden => true;
  
  public virtual TuneDeepLink GetCurrentDeepLink()
  {
    // Uses the current sub-page's link when there is one, otherwise the page's own link.
    return CurrentSubPage?.GetTuneDeepLink() ?? Page.GetTuneDeepLink();
  }

  protected virtual TuneCurrentPage CreateCurrentPage(TuneDeepLink? deepLink = null)
  {
    // With no link given, the page's own deep link is used.
    deepLink ??= Page.GetTuneDeepLink();
    return new TuneCurrentPage(Context, deepLink, Tune.Navigator.Sitemap);
  }

  public virtual async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
  {
    // The navigator's current page is set before waiting for inflation. RenderData runs only once
    // IsInflated is true, so it never touches an unbuilt tree.
    Tune.Navigator.SetCurrentPage(CreateCurrentPage(link), new SetPageOptions
    {
      Save = ShouldSavePageDeeplink,
      ChangeUrl = ShouldChangeUrl,
    });
    await UniTask.WaitUntil(() => IsInflated);
    RenderData();
  }

  /// <summary>
  /// The base screen has no sub-pages, so IsOnPage is false for every type here.
  /// </summary>
  public virtual TuneSubPage? CurrentSubPage => null;

  public bool IsOnPage<TSubPage>()
    where TSubPage : TuneSubPage
  {
    // Exact type match: a subclass of TSubPage does not count, and a null sub-page never matches.
    return CurrentSubPage?.GetType() == typeof(TSubPage);
  }

  protected Dictionary<Type, TuneScreenSubPageController> SubPageControllers { get; } = new();

  public TController AddSubPage<TController>(TController controller)
    where TController : TuneScreenSubPageController
  {
    var type = controller.SubPageType;
    // Only one controller is allowed per sub-page type. A second one throws, naming both
    // controllers.
    if (!SubPageControllers.TryAdd(type, controller))
    {
      throw new ArgumentException($"{type.Name} already has controller {SubPageControllers[type].GetType().Name}; can't add {controller.GetType().Name}");
    }

    return controller;
  }

  public TuneScreenSubPageController? GetSubPageController<TSubPage>()
    where TSubPage : TuneSubPage
  {
    return SubPageControllers.GetValueOrDefault(typeof(TSubPage));
  }

  /// <summary>
  /// No-op here. TuneScreen&lt;T&gt; overrides it to store the sub-page and update controller
  /// visibility.
  /// </summary>
  public virtual void OpenSubPage(TuneSubPage? subPage, TuneDeepLink? deepLink = null)
  {
  }

  public virtual TuneSubPage? GetPageForSubPath(params string[] components)
  {
    return null;
  }
  
  public override void Dispose()
  {
    base.Dispose();

    // Takes a snapshot and clears the dictionary first, so the screen no longer holds the
    // controllers while each one is disposed.
    var controllers = SubPageControllers.Values.ToList();
    SubPageControllers.Clear();
    foreach (var controller in controllers)
    {
      controller.Dispose();
    }
  }
  
  /// <summary>
  /// Returns false only when RequireLogin fails. When no MIDI device is connected, it restarts MIDI
  /// and refreshes the instruments, then returns true without checking again.
  /// </summary>
  protected async UniTask<bool> PrepareToPlay()
  {
    // Play keeps grades for a user, so a visitor is sent to sign up first and comes back here.
    if (!Tune.RequireLogin("Create a free account to play")) return false;
    if (!Tune.AudioVideo.Instruments.ConnectedMidiDevices.Any())
    {
      Log.Information("[MIDI] refreshing due to no instruments...");
      await Tune.AudioVideo.Midi.Startup();
      await Tune.AudioVideo.Instruments.Refresh(true);
      Log.Information("[MIDI] instruments refreshed");
    }
    return true;
  }

  public virtual async UniTask PlayPlayableId(string playableId)
  {
    if (!await PrepareToPlay()) return;
    await Tune.AppFlow.Play.PlayPlayable(this, playableId, InstrumentType.Piano);
    IsHidden = false;
    // After play returns, the screen is shown again, the trainer reference is cleared and this
    // screen becomes current.
    _currentlyPlaying = null;
    Tune.AppFlow.Screens.CurrentScreen = this;
  }

  public void OnWebPageRedirect(string path)
  {
    RenderData();
  }

  public void OnClickedPreview(string previewId)
  {
    // Keeps the text after the last '#'. For example, "x#play-abc" gives "play-abc" and then
    // playable id "abc". An id with no '#' is used whole.
    var id = previewId.Split('#').Last();
    
    if (id.StartsWith("play-"))
    {
      var playableId = id.Substring("play-".Length);
      // Not awaited, because this callback is synchronous.
      PlayPlayableId(playableId).Forget();
      return;
    }

    Log.Warning("[PREVIEW] unknown launch? {id}", previewId);
  }
  
  /// <summary>
  /// Set by OnBeginningToPlay and cleared when a play call returns.
  /// </summary>
  protected Veldetro.Core.Grading.Training.Trainers.PlayableTrainers.IPlayableTrainer? _currentlyPlaying;

  /// <summary>
  /// Called by the play flow as a trainer starts. It records the trainer, passes the current deep
  /// link to the navigator and hides this screen.
  /// </summary>
  public void OnBeginningToPlay(Veldetro.Core.Grading.Training.Trainers.PlayableTrainers.IPlayableTrainer trainer)
  {
    _currentlyPlaying = trainer;
    Log.Information("[PLAY] dl {dl}", GetCurrentDeepLink());
    Tune.Navigator.SetCurrentPage(GetCurrentDeepLink(), null);
    IsHidden = true;
  }

  /// <summary>
  /// Same flow as PlayPlayableId, but for a score by artist and score slug, with the play delegate
  /// passed in.
  /// </summary>
  protected virtual async UniTask PlaySheetMusic(IPlayBehaviourDelegate delly, string artistSlug, string scoreSlug)
  {
    if (!await PrepareToPlay()) return;
    await Tune.AppFlow.Play.PlaySheetMusic(delly, artistSlug, scoreSlug, InstrumentType.Piano);
    IsHidden = false;
    _currentlyPlaying = null;
    Tune.AppFlow.Screens.CurrentScreen = this;
  }
}
