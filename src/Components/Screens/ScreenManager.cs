/*
 * Owns every injected screen, places their roots under the main element and shows only the current
 * one. Setting CurrentScreen updates the navigator's page, enforces login where a screen asks for
 * it, notifies the side menu, hides the whole manager when no screen is current and starts MIDI
 * for screens that need instruments. Injection and InflateUI can arrive in either order, so both
 * attach screens, and EnsureScreen skips roots that are already in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Pages;
using Pages.About;
using Pages.Account;
using Pages.Admin;
using Pages.Auth;
using Pages.Contact;
using Pages.CreateMusic;
using Pages.Exercises;
using Pages.Help;
using Pages.Home;
using Pages.Jams;
using Pages.Lessons;
using Pages.SheetMusic;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Home;
using UnityEngine.UIElements;
using Zenject;
using Components.SideMenu;

namespace Components.Screens {
public class ScreenManager : TuneUiBehaviour {
    public List<TuneScreen> Screens { get; } = new List<TuneScreen>();

    public AdminScreen Admin { get; private set; }
    public AuthScreen Auth { get; private set; }
    public HomeScreen Home { get; private set; }
    public JamScreen Jam { get; private set; }
    public CreateScreen Create { get; private set; }
    public ExercisesScreen Exercises { get; private set; }
    public AccountScreen Account { get; private set; }
    public SheetMusicScreen SheetMusic { get; private set; }
    public LessonsScreen Lessons { get; private set; }
    public HelpScreen Help { get; private set; }
    public ContactScreen Contact { get; private set; }
    public AboutScreen About { get; private set; }
    public DummyScreen Dummy { get; private set; }

    VisualElement _main;
    private AppFlow _appFlow;
    private SideMenuController _sideMenu;

    public TuneScreen GetScreenByCategory(TuneSiteCategory category) {
        // Returns the first registered screen with that category, or null when none has it.
        return Screens.FirstOrDefault(s => s.Category == category);
    }

    TuneScreen _currentScreen;
    public TuneScreen CurrentScreen {
        get => _currentScreen;
        set {
            // An unregistered screen only logs a warning, and the assignment still goes ahead.
            if (value != null && !Screens.Contains(value)) {
                ZContexts.Warning(Log, "[SCREEN] invalid: {screen}", value);
            }

            if (value != null) {
                // The navigator is updated before the login check, so when RequireLogin returns
                // false the page is already set while the current screen stays as it was.
                Tune.Navigator.SetCurrentPage(value.GetCurrentDeepLink(), new SetPageOptions {
                    Save = value.ShouldSavePageDeeplink,
                    ChangeUrl = value.ShouldChangeUrl,
                });
                if (value.LoginRequired && !_appFlow.RequireLogin()) {
                    return;
                }
            }
            _currentScreen = value;
            _sideMenu.OnScreenChanged(value);
            IsHidden = (_currentScreen == null);

            if (_currentScreen?.RequiresInstruments == true) {
                // MIDI startup is not awaited, so the switch completes immediately.
                Tune.AudioVideo.Midi.Startup().Forget();
            }
        }
    }

    protected override void UpdateVisibility() {
        // Every screen except the current one is hidden before the base applies the manager's own
        // visibility.
        foreach (var screen in Screens) {
            screen.IsHidden = screen != _currentScreen;
        }

        base.UpdateVisibility();
    }

    public async UniTask OpenJam(string verb= null, string code = null) {
        // The jam screen opens with the verb and code first, and becomes current only after that
        // completes.
        await Jam.Open(verb, code);
        CurrentScreen = Jam;
    }

    [Inject]
    public void Constructor(
        AppFlow flow,
        SideMenuController sideMenu,
        AdminScreen admin,
        HomeScreen home,
        AuthScreen auth,
        JamScreen jamScreen,
        CreateScreen createScreen,
        ExercisesScreen exercisesScreen,
        AccountScreen accountScreen,
        LessonsScreen lessonsScreen,
        SheetMusicScreen sheetMusic,
        HelpScreen helpScreen,
        AboutScreen aboutScreen,
        ContactScreen contactScreen,
        DummyScreen dummyScreen
    ) {
        _appFlow = flow;
        _sideMenu = sideMenu;
        Screens.Add(Admin = admin);
        Screens.Add(Auth = auth);
        Screens.Add(Home = home);
        Screens.Add(Jam = jamScreen);
        Screens.Add(SheetMusic = sheetMusic);
        Screens.Add(Help = helpScreen);
        Screens.Add(About = aboutScreen);
        Screens.Add(Create = createScreen);
        Screens.Add(Account = accountScreen);
        Screens.Add(Exercises = exercisesScreen);
        Screens.Add(Lessons = lessonsScreen);
        Screens.Add(Dummy = dummyScreen);
        Screens.Add(Contact = contactScreen);
        // If InflateUI has already run, _main exists and the screens are attached now; otherwise
        // InflateUI attaches them later.
        if (_main != null) {
            foreach (var screen in Screens) {
                EnsureScreen(screen);
            }
        }
        gameObject.SetActive(true);
        // Starting with no screen hides the manager and, once the menu is inflated, clears the
        // side menu selection.
        CurrentScreen = null;
    }

    private void EnsureScreen(TuneScreen screen) {
        // The parent check makes attaching idempotent, so calls from both injection and inflation
        // add each root once; flexGrow 1 lets the screen fill the main area.
        if (screen.Root.parent != _main) {
            _main.Add(screen.Root);
            screen.Root.style.flexGrow = 1;
        }
    }

    protected override void InflateUI() {
        _main = Q<VisualElement>("main");
        foreach (var screen in Screens) {
            EnsureScreen(screen);
        }
    }
}
}
