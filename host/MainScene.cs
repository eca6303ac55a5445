using System.Reflection;
using Audio.Midi.VirtualKeyboard;
using Components.AppBar;
using Components.Popups;
using Components.Screens;
using Components.SideMenu;
using Components.Splash;
using Components.Theme;
using Components.Toasts;
using IZ.Core.Auth;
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
using Pages.Play.Chordle;
using Pages.Play.Engraving;
using Pages.Play.InfiniteScroll;
using Pages.Play.Lessons;
using Pages.Play.Prompts;
using Pages.SheetMusic;
using TMPro;
using UnityEngine;
using UnityEngine.UIElements;
using Veldetro.Core.Users;
using Zenject;

namespace TuneHost;

/// <summary>The app's one scene ("Main"), made in code as the engine makes it from the scene file: the objects,
/// their components, UXML views from the output's Resources/UI and serialized fields, and a ZenjectBinding on each
/// scene object so the SceneContext binds it to its type.</summary>
public static class MainScene
{
    /// <summary>The scene's installer, which the engine hands deep links to.</summary>
    public static MainInstaller Installer { get; private set; }

    public static VisualTreeAsset View(string name) =>
        VisualTreeAsset.FromFile(Path.Combine(AppContext.BaseDirectory, "Resources", "UI", name + ".uxml"));

    /// <summary>Loads the scene (the SceneContext installs and injects as it wakes, which starts the app), then does
    /// what the in-process server does at its own start: fills its store from the project's seeds, reads what it
    /// kept in store.json in the app's data folder over them, and gives the Admin role to the account the TUNE_ADMIN setting names.</summary>
    public static void Load()
    {
        PlayerLoop.LoadScene("Main", Build);
        var app = TuneUnityApp.Singleton;
        Task.Run(() => Lib.TuneLib.SeedAll(app)).GetAwaiter().GetResult();
        app.Data.Open(Path.Combine(app.Storage.DataDir, "store.json"), app);
        var admin = Environment.GetEnvironmentVariable("TUNE_ADMIN");
        foreach (var user in app.Data.All<TuneUser>().Where(u => admin != null && string.Equals(u.Username, admin, StringComparison.OrdinalIgnoreCase)))
            user.Role = ZUserRole.Admin;
        app.Data.Flush();
    }

    private static T Add<T>(string name, string view = null, Transform parent = null) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        var c = go.AddComponent<T>();
        if (view != null) go.GetComponent<UIDocument>().visualTreeAsset = View(view);
        go.AddComponent<ZenjectBinding>().Components = [c];
        return c;
    }

    /// <summary>Sets a private [SerializeField], as the scene file does.</summary>
    private static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.SetValue(target, value);

    public static void Build()
    {
        var scene = new GameObject("SceneContext");
        var context = scene.AddComponent<SceneContext>();
        scene.AddComponent<BlazorBridge>();
        var theme = scene.AddComponent<ComponentTheme>();
        theme.SongCardTemplate = View("SongCard");
        theme.WebPageSectionTemplate = View("WebPageSection");
        context.Installers.Add(Installer = scene.AddComponent<MainInstaller>());

        var flow = Add<AppFlow>("AppFlow");
        flow.SplashScreen = Add<SplashScreen>("Splash", "Splash");
        flow.SelectInstrumentPromptTemplate = View("SelectInstrumentPrompt");
        Add<LoadingScreen>("Loading", "Loading");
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
        ((CreateScreen)screens[3]).ChooseLessonTemplate = View("ChooseLesson");
        Add<AppBarUI>("AppBar", "AppBar");
        Add<SideMenuController>("SideMenu", "SideMenu").Items = screens
            .Where(s => s is not (DummyScreen or AuthScreen or SheetMusicScreen))
            .Select(s => new SideMenuItem { Name = s.gameObject.name, Screen = s }).ToList();
        BuildPlay();
        Add<PopupManager>("Popups", "Popups").PopupTemplate = View("Popup");
        Add<ToastManager>("Toasts", "Toasts");
    }

    /// <summary>The play page: the visualization with its UI and music container, the renderer prefabs under an
    /// inactive root, the prompts and the hint keyboard.</summary>
    private static void BuildPlay()
    {
        var play = Add<PlayBehaviour>("Play");
        var viz = Add<InfiniteScrollViz>("InfiniteScroll", parent: play.transform);
        viz.gameObject.AddComponent<UIDocument>().visualTreeAsset = View("InfiniteScroll");
        var ui = viz.gameObject.AddComponent<InfiniteScrollUI>();
        viz.GetComponent<ZenjectBinding>().Components = [viz, ui];
        viz.BackgroundRenderer = new GameObject("Background", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        viz.BackgroundRenderer.transform.SetParent(viz.transform);
        viz.MusicContainer = Add<InfiniteScrollContainer>("Music", parent: viz.transform);

        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        T Prefab<T>(params Type[] with) where T : Component
        {
            var go = new GameObject(typeof(T).Name, [typeof(RectTransform), .. with, typeof(T)]);
            go.transform.SetParent(prefabs.transform);
            return go.GetComponent<T>();
        }
        // Two container prefabs that spawn each other: a prefab's reference to itself would point at each clone.
        MusicRenderer[] containers = [Prefab<MusicRenderer>(), Prefab<MusicRenderer>()];
        var fade = Prefab<FadeRenderer>();
        var block = new GameObject("Block", typeof(RectTransform), typeof(SpriteRenderer));
        block.transform.SetParent(fade.transform);
        Set(fade, "_blockImage", block.GetComponent<SpriteRenderer>());
        var text = Prefab<EngravedTextRenderer>(typeof(TMP_Text));
        text.text = text.GetComponent<TMP_Text>();
        var (glyph, line, timing) = (Prefab<GlyphRenderer>(), Prefab<EngravedLineRenderer>(), Prefab<NoteTimingRenderer>(typeof(LineRenderer)));
        var (path, extra) = (Prefab<EngravedPathRenderer>(), Prefab<ExtraNoteRenderer>());
        for (var i = 0; i < 2; i++)
        {
            var c = containers[i];
            (c.containerPrefab, c.glyphPrefab, c.linePrefab, c.timingPrefab) = (containers[1 - i], glyph, line, timing);
            (c.pathPrefab, c.textPrefab, c.extraNotePrefab, c.fadePrefab) = (path, text, extra, fade);
        }
        viz.MusicContainer.containerPrefab = containers[0];

        // The prompts and the keyboard start inactive; each activates itself when it shows.
        Add<BeginPlayPrompt>("BeginPlay", "BeginPlayPrompt").gameObject.SetActive(false);
        Add<PlayNotesPrompt>("PlayNotes");
        var chordle = Add<ChordlePrompt>("Chordle", "ChordlePrompt");
        Set(chordle, "questionNoteTemplate", View("ChordleQuestionNote"));
        Set(chordle, "answerRowTemplate", View("ChordleAnswerRow"));
        chordle.gameObject.SetActive(false);
        Add<VirtualKeyboardUI>("Keyboard", "VirtualKeyboard").gameObject.SetActive(false);
        Add<LessonBehaviour>("Lesson");
    }
}
