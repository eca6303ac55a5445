/*
 * Coordinates the app's top-level navigation, pause state and popups once dependency injection has
 * supplied its UI managers. Startup waits for injection, opens the first deep link and then hides
 * the splash screen. Every page change goes through OpenLink, which retries once with the fallback
 * link if opening fails. OpenDeepLink then asks the play view for permission to leave and hands
 * the link to a matching screen. Pause state is a set of flags from several sources, and one
 * shared clock runs only while no source keeps the app paused.
 */
using System;
using System.Web;
using Components.AppBar;
using Components.Pausing;
using Components.Popups;
using Components.Screens;
using Components.SideMenu;
using Components.Splash;
using Components.Toasts;
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using JetBrains.Annotations;
using Lib;
using Lib.Behaviours;
using Pages.Play;
using Pages.Play.Prompts;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Songs;
using Veldetro.Midi.Recording;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UIElements;
using Zenject;

namespace Pages
{
    public class AppFlow : TuneBehaviour
    {
        /// <summary>
        /// Raised after every SetPausedBy call with the new combined flags, the source that
        /// changed, and the flags before the change.
        /// </summary>
        public UnityEvent<PauseSource, PauseSource, PauseSource> PauseStateUpdate = new();

        /// <summary>
        /// Activated in Awake and deactivated only at the end of OpenStartupPage, so it covers the
        /// whole first navigation.
        /// </summary>
        [SerializeField] public SplashScreen SplashScreen;
        public VisualTreeAsset SelectInstrumentPromptTemplate;

        private AppBarUI _appBar;
        private SideMenuController _sideMenu;

        public PlayBehaviour Play;

        public PauseSource PauseState { get; private set; }

        public bool IsPausedBy(PauseSource source) => PauseState.HasFlag(source);

        /// <summary>
        /// Adds or removes one source without touching the others. For example, with App and
        /// another source both set, calling SetPausedBy(App, false) still leaves the app paused.
        /// The clock stops whenever PauseSources.IsPaused reports the combined flags as paused, and
        /// restarts only if it is not already running. Listeners get the event even when the flags
        /// did not actually change.
        /// </summary>
        public void SetPausedBy(PauseSource source, bool isPaused)
        {
            var current = PauseState;

            if (isPaused) PauseState |= source;
            else PauseState &= ~source;

            var clock = Tune.App.Uptimer;

            if (PauseSources.IsPaused(PauseState))
            {
                clock.Stop();
            }
            else if (!clock.IsRunning)
            {
                clock.Start();
            }

            PauseStateUpdate.Invoke(PauseState, source, current);
        }

        public LoadingScreen LoadingScreen { get; private set; }
        public ToastManager Toasts { get; private set; }
        public PopupManager Popups { get; private set; }
        public ScreenManager Screens { get; private set; }

        private TuneSitemap Sitemap => Tune.Navigator.Sitemap;

        /// <summary>
        /// The play view wins whenever it is active and enabled; otherwise the screen manager's
        /// current screen is returned, which may be null.
        /// </summary>
        public MonoBehaviour CurrentContent
        {
            get
            {
                if (Play.isActiveAndEnabled) return Play;

                return Screens.CurrentScreen;
            }
        }

        private void Awake() => SplashScreen.gameObject.SetActive(true);

        /// <summary>
        /// Called by Zenject through the Inject attribute. AwaitConstruction treats a non-null
        /// _appBar as the sign that this has run.
        /// </summary>
        [Inject]
        public void Constructor(AppBarUI appBarUI, LoadingScreen loadingScreen,
            PopupManager popupManager, SideMenuController sideMenu,
            ToastManager toastManager, PlayBehaviour playBehaviour, ScreenManager screenManager)
        {
            _appBar = appBarUI;
            Popups = popupManager;
            _sideMenu = sideMenu;
            Play = playBehaviour;
            Screens = screenManager;
            LoadingScreen = loadingScreen;
            Toasts = toastManager;
        }

        /// <summary>
        /// Completes at once if injection already happened; otherwise UniTask polls until _appBar
        /// is assigned.
        /// </summary>
        public UniTask AwaitConstruction()
        {
            if (_appBar != null) return UniTask.CompletedTask;

            ZContexts.Information(Log, "[AF] awaiting construction...");
            return UniTask.WaitUntil(() => _appBar != null);
        }

        /// <summary>
        /// OpenLink catches its own failures, so the splash is hidden and the email warning
        /// considered even when the first page could not be opened.
        /// </summary>
        public async UniTask OpenStartupPage()
        {
            ZContexts.Information(Log, "[DL] opening start page...");

            await OpenLink(DefaultStartupLink);

            SplashScreen.gameObject.SetActive(false);

            if (EmailConfirmationRequired) Toasts.ShowWarning("Confirm Email", "Please confirm your email address.");
        }

        private bool EmailConfirmationRequired => Tune.CurrentUser?.Role is ZUserRole.Unconfirmed;

        /// <summary>
        /// Picks the first non-null link in this order: the forced email-confirmation page, the
        /// link saved in preferences, then the fallback.
        /// </summary>
        private TuneDeepLink DefaultStartupLink
        {
            get { return GetForcedStartupLink() ?? Tune.Me.Prefs.RestoreLink ?? GetFallbackStartupLink(); }
        }

        /// <summary>
        /// Built from an empty path on each call, so callers compare it by Equals or by URL rather
        /// than by reference.
        /// </summary>
        public TuneDeepLink GetFallbackStartupLink() => TuneDeepLink.FromPath(Context, "");

        public UniTask Ready() => UniTask.CompletedTask;

        /// <summary>
        /// Only unconfirmed users get a forced link; they are sent to the confirm-email sub-page of
        /// the auth page.
        /// </summary>
        private TuneDeepLink GetForcedStartupLink()
        {
            if (!EmailConfirmationRequired) return null;

            return Sitemap.GetPage<AuthPage>().GetSubPage<ConfirmEmailAuthPage>().GetTuneDeepLink();
        }

        /// <summary>
        /// A null link is ignored. On failure, the code opens the fallback link in place of the
        /// requested one. It first saves the fallback's path as the restore link, so the next
        /// startup does not retry the broken one. When the link that failed is already the
        /// fallback, by Equals or by identical URL, it logs an error and stops. This rule is what
        /// ends the recursion.
        /// </summary>
        public async UniTask OpenLink([CanBeNull] TuneDeepLink deepLink = null, bool isWebNav = false)
        {
            if (deepLink == null) return;

            try
            {
                await OpenDeepLink(deepLink, isWebNav);
            }
            catch (Exception e)
            {
                var fallback = GetFallbackStartupLink();

                if (deepLink.Equals(fallback))
                {
                    ZContexts.Error(Log, e, "[FLOW] fallback deep-link failed! {dl}", deepLink);
                    return;
                }

                if (deepLink.ToDeepLinkUrl() == fallback.ToDeepLinkUrl())
                {
                    ZContexts.Error(Log, e, "[FLOW] failed to open {dl}, which is the default {fb}", deepLink, fallback);
                    return;
                }

                ZContexts.Warning(Log, e, "[FLOW] failed to open {dl}, falling back on {fb}", deepLink, fallback);
                Tune.Me.Prefs.SaveRestoreLink(fallback.Path);
                await OpenLink(fallback);
            }
        }

        /// <summary>
        /// Starts the log upload without waiting for it. For example, a logged-in member produces a
        /// URL like "contact?clientId=…&amp;userId=…&amp;name=…&amp;email=…" appended to the app
        /// URL. Guests and users without an id get fewer parameters; name and email are
        /// URL-encoded, and only roles above Guest include them.
        /// </summary>
        public void Contact()
        {
            Tune.Me.SubmitLogFiles().Forget();

            var url = "contact?clientId=" + Tune.Install.ClientId;
            if (Tune.CurrentUserId() is not null) url += "&userId=" + Tune.CurrentUserId();

            if (Tune.CurrentUser is { Role: > ZUserRole.Guest } user)
            {
                url += "&name=" + HttpUtility.UrlEncode(user.Username);
                url += "&email=" + HttpUtility.UrlEncode(user.Email);
            }

            Application.OpenURL(Context.App.Url + "/" + url);
            Toasts.ShowInfo("A new window has been opened to contact us.");
        }

        private void HideOtherPages(TuneSiteCategory category, bool isWebView)
        {
            if (category != TuneSiteCategory.SheetMusic) Play.gameObject.SetActive(false);
        }

        /// <summary>
        /// Waits for the app to start before doing anything. An unknown page is only logged, and
        /// navigation continues by category. If the play view refuses to quit, nothing changes.
        /// </summary>
        private async UniTask OpenDeepLink(TuneDeepLink deepLink, bool isWebNav = false)
        {
            await Tune.AwaitStart();

            if (deepLink.Page == null) ZContexts.Warning(Log, "[DL] unknown page in {dl} ({cat})", deepLink, deepLink.Category);
            if (!await Play.RequestQuit("Open page " + (deepLink.Page?.Title ?? deepLink.Path))) return;

            var screen = Screens.GetScreenByCategory(deepLink.Category);

            ZContexts.Information(Log, "[DL] open {dl} ({cat} => {page} => {screen})", deepLink, deepLink.Category,
                deepLink.Page, screen);

            // The screen handles the link before it becomes current, so it is already showing the
            // new content when it is displayed.
            if (screen != null)
            {
                await screen.HandleDeepLink(deepLink, isWebNav);
                Screens.CurrentScreen = screen;
            }
            else
            {
                // Web navigation with no matching screen switches to the dummy screen and returns
                // early. In that case the play view and the side menu are left as they are.
                if (isWebNav)
                {
                    Screens.CurrentScreen = Screens.Dummy;
                    return;
                }

                Screens.CurrentScreen = null;

                ZContexts.Information(Log, "[DL] unhandled category: {cat} :: {parts}", deepLink.Category,
                    deepLink.Parts);
            }

            // Sheet-music links keep the play view in its current state; every other category that
            // reaches here hides it.
            if (deepLink.Category != TuneSiteCategory.SheetMusic) Play.gameObject.SetActive(false);

            _sideMenu.IsHidden = true;
        }

        /// <summary>
        /// Returns true for logged-in users. Otherwise it switches to the auth screen and returns
        /// false, so callers should stop what they were doing.
        /// </summary>
        public bool RequireLogin()
        {
            if (Tune.IsLoggedIn()) return true;

            Screens.CurrentScreen = Screens.Auth;
            return false;
        }

        public void ToggleSideMenu() => _sideMenu.IsHidden = !_sideMenu.IsHidden;

        /// <summary>
        /// When an instrument is already selected, its MIDI input device is returned without
        /// showing a prompt. Otherwise a prompt is built from the template and shown as a popup.
        /// The popup is closed once the user's choice arrives, and that choice is returned.
        /// </summary>
        public async UniTask<IRecordingInputDevice> SelectInstrument(
            InstrumentType type = InstrumentType.Piano)
        {
            if (Tune.AudioVideo.Instruments.CurrentInstrument is { } cur) return cur.MidiInputDevice;

            var controller = new SelectInstrumentController(Context, SelectInstrumentPromptTemplate.Instantiate());
            var popup = Popups.ShowPopup("Select an Instrument...", controller);
            var item = await controller.SelectInstrument();
            Popups.ClosePopup(popup);

            return item;
        }

        public void ClosePopups() => Popups.CloseAllPopups();
    }
}
