using Components.AppBar;
using Components.Popups;
using Components.Screens;
using Components.SideMenu;
using Components.Splash;
using Components.Theme;
using Components.Toasts;
using Lib;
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
using Pages.Play;
using Pages.SheetMusic;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;
using Zenject;

namespace Tune.Tests;

/// <summary>The app's one scene as the engine loads it: the SceneContext object (MainInstaller, BlazorBridge,
/// ComponentTheme), AppFlow, each UI behaviour with its UIDocument and UXML view from Resources/UI, and every
/// object's component bound for injection. The app is a process-wide singleton, so tests share one scene.</summary>
public static class ShellScene
{
    private static readonly object Lock = new();
    private static bool _loaded;

    public static VisualTreeAsset View(string name) =>
        VisualTreeAsset.FromFile(Path.Combine(AppContext.BaseDirectory, "Resources", "UI", name + ".uxml"));

    private static T Add<T>(string name, string view = null) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        var component = go.AddComponent<T>();
        if (view != null) go.GetComponent<UIDocument>().visualTreeAsset = View(view);
        go.AddComponent<ZenjectBinding>().Components = [component];
        return component;
    }

    /// <summary>Loads the scene once, fills the store from the seeds and runs frames until the start page is open.
    /// The calling test's thread then belongs to the player loop, so what it starts continues there.</summary>
    public static TuneUnity Load()
    {
        lock (Lock)
        {
            SynchronizationContext.SetSynchronizationContext(PlayerLoop.Context);
            if (!_loaded)
            {
                Application.companyName = "tune-tests-" + Guid.NewGuid();
                PlayerLoop.LoadScene("Main", Build);
                Lib.TuneLib.SeedAll(TuneUnityApp.Singleton).GetAwaiter().GetResult();
                RunUntil(() => TuneUnity.Singleton.AppFlow.Screens?.CurrentScreen != null);
                _loaded = true;
            }
            return TuneUnity.Singleton;
        }
    }

    public static void RunUntil(Func<bool> done, int maxFrames = 600)
    {
        // Background work (file reads, the MIDI loop) finishes in wall-clock time, so frames keep
        // coming for a while after maxFrames.
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (var i = 0; !done() && (i < maxFrames || clock.Elapsed.TotalSeconds < 20); i++)
        {
            PlayerLoop.RunFrame();
            if (i >= maxFrames) Thread.Sleep(5);
        }
        Assert.True(done(), $"the scene never got there: {TuneUnity.Singleton?.AppFlow.Screens?.CurrentScreen} at {TuneUnity.Singleton?.Navigator.CurrentPage?.Path}\n{UIHost.Render()}");
    }

    public static T Screen<T>() where T : TuneScreen => TuneUnity.Singleton.AppFlow.Screens.Screens.OfType<T>().Single();

    /// <summary>Opens the link as a click in the app would, and runs frames until its screen is current.</summary>
    public static T Open<T>(string path) where T : TuneScreen
    {
        var tune = Load();
        tune.Navigator.OpenDeepLink(Veldetro.Core.Sitemap.TuneDeepLink.FromPath(tune, path));
        RunUntil(() => tune.AppFlow.Screens.CurrentScreen is T && tune.Navigator.CurrentPage?.Path == path);
        return (T)tune.AppFlow.Screens.CurrentScreen;
    }

    private static void Build()
    {
        var scene = new GameObject("SceneContext");
        var context = scene.AddComponent<SceneContext>();
        scene.AddComponent<BlazorBridge>();
        var theme = scene.AddComponent<ComponentTheme>();
        theme.SongCardTemplate = View("SongCard");
        theme.WebPageSectionTemplate = View("WebPageSection");
        context.Installers.Add(scene.AddComponent<MainInstaller>());

        var flow = Add<AppFlow>("AppFlow");
        flow.SplashScreen = Add<SplashScreen>("Splash", "Splash");
        flow.SelectInstrumentPromptTemplate = View("SelectInstrumentPrompt");
        PlayPage.Build(Add<PlayBehaviour>("Play").gameObject);
        Add<LoadingScreen>("Loading", "Loading");
        Add<AppBarUI>("AppBar", "AppBar");
        Add<PopupManager>("Popups", "Popups").PopupTemplate = View("Popup");
        Add<ScreenManager>("Screens", "Screens");
        TuneScreen[] screens =
        [
            Add<HomeScreen>("Home", "HomeScreen"), Add<LessonsScreen>("Lessons", "LessonsScreen"),
            Add<ExercisesScreen>("Exercises", "ExercisesScreen"), Add<CreateScreen>("Create", "CreateScreen"),
            Add<SheetMusicScreen>("SheetMusic", "SheetMusicScreen"), Add<JamScreen>("Jam", "JamScreen"),
            Add<AccountScreen>("Account", "AccountScreen"), Add<AuthScreen>("Auth", "AuthScreen"),
            Add<HelpScreen>("Help", "WebPageScreen"), Add<AboutScreen>("About", "WebPageScreen"),
            Add<ContactScreen>("Contact", "ContactScreen"), Add<AdminScreen>("Admin", "AdminScreen"),
            Add<DummyScreen>("Dummy", "DummyScreen"),
        ];
        Add<SideMenuController>("SideMenu", "SideMenu").Items = screens
            .Where(s => s is not (DummyScreen or AuthScreen or SheetMusicScreen))
            .Select(s => new SideMenuItem { Name = s.gameObject.name, Screen = s }).ToList();
        Add<ToastManager>("Toasts", "Toasts");
    }
}
