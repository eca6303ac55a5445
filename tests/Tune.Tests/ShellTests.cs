/*
 * Drives the single shared app scene like a player: each test opens a page by deep link, types and
 * clicks through UIHost, then runs frames with RunUntil until the expected element, user or screen
 * shows up. The scene and its store live for the whole process, so signed-in user, current
 * instrument and stored data carry over between tests. Tests that need a known state sign out or
 * clear the instrument first, and some reset it again before ending.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Data;
using Pages;
using Components.Pausing;
using UnityEngine;
using Pages.Auth;
using IZ.Core.Contexts;
using Pages.Help;
using Pages.Lessons;
using UnityEngine.UIElements;
using Veldetro.Core.Users;
using Xunit;
using Xunit.Abstractions;

namespace Tune.Tests;

/// <summary>
/// Tests in one xUnit collection run one after another, which matters here because they all touch
/// the same scene.
/// </summary>
[Collection("Seeds")]
public class ShellTests(ITestOutputHelper output)
{
    /// <summary>
    /// The rendered UI text goes to the test output as well, so a failing Contains can be read
    /// against what was on screen.
    /// </summary>
    private string Screen()
    {
        var text = UIHost.Render();
        output.WriteLine(text);
        return text;
    }

    [Fact]
    public void LessonBrowserListsTheSeededLessons()
    {
        ShellScene.Open<LessonsScreen>("lessons");
        // Open only waits for the screen and path; the lesson list fills in later, so frames run
        // until the last lesson shows.
        ShellScene.RunUntil(() => UIHost.Find("First Chords") != null);
        var screen = Screen();
        Assert.Contains("Button #selectBtn \"First Notes\"", screen);
        Assert.Contains("Button #selectBtn \"First Chords\"", screen);
    }

    [Fact]
    public void WebPageScreenShowsASeededPage()
    {
        ShellScene.Open<HelpScreen>("help");
        ShellScene.RunUntil(() => UIHost.Find("Practice") != null);
        var screen = Screen();
        Assert.Contains("Label #title .page-title \"Help\"", screen);
        Assert.Contains("Label #heading .section-heading \"Getting started\"", screen);
        Assert.Contains("Plug in a MIDI keyboard", screen);
    }

    /// <summary>Signs up through the auth screen's form, as a player would.</summary>
    private static TuneUser SignUp(string name)
    {
        // The store is shared, so each name signed up here must not already exist, or the form
        // goes to the login page instead.
        ShellScene.Open<AuthScreen>("auth/signup");
        UIHost.Type("username", name);
        UIHost.Type("email", name + "@example.com");
        UIHost.Type("password", "secret");
        UIHost.Click("submit");
        // Done once the app's current user carries the new name; the cast relies on that user
        // being a TuneUser.
        ShellScene.RunUntil(() => ShellScene.Load().CurrentUser?.Username == name);
        return (TuneUser)ShellScene.Load().CurrentUser;
    }

    /// <summary>
    /// A three-step lesson walked to its end: the middle step plays its scale (left at the begin
    /// prompt) and then goes on; the last completes the lesson, and the next lesson opens at its start.
    /// </summary>
    [Fact]
    public void APlayerWalksALessonStepByStepToItsEnd()
    {
        var user = SignUp("lea");
        ShellScene.Load().AudioVideo.Instruments.CurrentInstrument = null; // none picked by an earlier test
        ShellScene.Open<LessonsScreen>("lessons");
        ShellScene.RunUntil(() => UIHost.Find("First Scales") != null);
        UIHost.Click("First Scales");
        ShellScene.RunUntil(() => UIHost.Find("start") != null);
        var lessons = ShellScene.Screen<LessonsScreen>().LessonsPage;
        // The preview's second step must be the same object the play-step lookup returns for its
        // path.
        Assert.Same(lessons.GetLessonPreview("first-scales").Steps[1], lessons.GetLessonPlayStep("first-scales/g-major-scale"));
        UIHost.Click("start");
        ShellScene.RunUntil(() => UIHost.Find("Thumb Under") != null);
        UIHost.Click("nextBtn");
        ShellScene.RunUntil(() => UIHost.Find("The G Major Scale") != null);
        // On a step that plays, the next button reads "play" instead of "next".
        Assert.Equal("play", ((Button)UIHost.Find("nextBtn")).text);

        UIHost.Click("nextBtn");
        var pick = "Press any key on the instrument you want to play.";
        // Either prompt is accepted: the instrument picker when no instrument is picked, or
        // straight to the begin prompt.
        ShellScene.RunUntil(() => UIHost.Find(pick) != null || UIHost.Find("Press any key to begin.") != null);
        // A key press picks the instrument if the picker is up; the test then waits for the begin
        // prompt.
        Audio.Midi.Shared.MidiINDeviceSTANDALONE.NoteOn(60);
        ShellScene.RunUntil(() => UIHost.Find("Press any key to begin.") != null);
        Audio.Midi.Shared.MidiINDeviceSTANDALONE.NoteOff(60);
        ShellScene.RunUntil(() => UIHost.Render().Contains("Label #title \"G Major Scale\"") && UIHost.Find("exitButton") != null);
        UIHost.Click("exitButton");
        // Leaving the play view brings the step back with its button reading "next" again.
        ShellScene.RunUntil(() => (UIHost.Find("nextBtn") as Button)?.text == "next");
        UIHost.Click("nextBtn");
        ShellScene.RunUntil(() => UIHost.Find("Lesson complete!") != null);
        Assert.Contains("Label #title .page-title \"F Sharp\"", Screen());
        // Exactly one progress record is on the user, and it is marked complete.
        var progress = Assert.Single(user.Lessons);
        Assert.Equal(("first-scales", true), (progress.LessonId, progress.IsComplete));

        ShellScene.Open<LessonsScreen>("lessons");
        ShellScene.RunUntil(() => UIHost.Find("First Chords") != null);
        UIHost.Click("First Chords");
        ShellScene.RunUntil(() => UIHost.Render().Contains("page-title \"First Chords\""));
        var screen = Screen();
        Assert.Contains("Button #joinBtn \"start\"", screen);
        // The next lesson opens at its start, with no completion from the previous one carried
        // over.
        Assert.DoesNotContain("Lesson complete!", screen);
        // Clears the instrument again so later tests also start with none picked.
        ShellScene.Load().AudioVideo.Instruments.CurrentInstrument = null;
    }

    /// <summary>
    /// Opens the side menu, captures its render, then closes it so the next step starts with the
    /// menu shut.
    /// </summary>
    private static string MenuAfterOpening()
    {
        UIHost.Click("hamburgerBtn");
        ShellScene.RunUntil(() => UIHost.Find("Lessons") != null);
        var menu = UIHost.Render();
        UIHost.Click("hamburgerBtn");
        return menu;
    }

    [Fact]
    public void SideMenuShowsAdminItemsOnlyToAdmins()
    {
        var tune = ShellScene.Load();
        if (tune.IsLoggedIn()) tune.Logout();
        // Logging out takes frames to show, so the menu is only checked once nobody is signed in.
        ShellScene.RunUntil(() => !tune.IsLoggedIn());
        Assert.DoesNotContain("\"Admin\"", MenuAfterOpening());

        SignUp("root");
        Assert.DoesNotContain("\"Admin\"", MenuAfterOpening());

        // The user is loaded from the store and given the admin role; the menu only shows it after
        // signing out and in again.
        var root = tune.App.QueryFor<TuneUser>().Filter(u => u.Username == "root").LoadDataModelAsync().GetAwaiter().GetResult();
        root.Role = ZUserRole.Admin;
        ShellScene.RunUntil(() => UIHost.Find("logoutBtn") != null);
        UIHost.Click("logoutBtn");
        // Waits for both the signed-out state and the login form, since the form is typed into
        // next.
        ShellScene.RunUntil(() => tune.CurrentUser == null && UIHost.Find("Log in") != null);
        UIHost.Type("username", "root");
        UIHost.Type("password", "secret");
        UIHost.Click("submit");
        ShellScene.RunUntil(() => tune.CurrentUser?.Role == ZUserRole.Admin);
        var menu = MenuAfterOpening();
        output.WriteLine(menu);
        Assert.Contains("Label #label \"Admin\"", menu);
    }

    [Fact]
    public void ADeepLinkFromOutsideOpensItsPage()
    {
        ShellScene.Open<Pages.Home.HomeScreen>("home");
        var tune = ShellScene.Load();
        Lib.TuneUnityApp.Singleton.SceneContext.GetComponent<MainInstaller>().OnDeepLink("tune://help");
        ShellScene.RunUntil(() => tune.AppFlow.Screens.CurrentScreen is HelpScreen, 100);
    }

    [Fact]
    public void AWrongPasswordShowsLoginFailedAndStaysSignedOut()
    {
        var tune = ShellScene.Load();
        if (tune.IsLoggedIn()) tune.Logout();
        ShellScene.Open<AuthScreen>("auth/login");
        UIHost.Type("username", "nobody");
        UIHost.Type("password", "wrong");
        UIHost.Click("submit");
        ShellScene.RunUntil(() => UIHost.Find("toastTitle") != null);
        // Both toasts are expected in the same render: the login failure and the server error
        // behind it.
        Assert.Contains("Label #toastTitle \"Login failed\"", Screen());
        Assert.Contains("Label #toastTitle \"Server Error\"", Screen());
        Assert.False(tune.IsLoggedIn());
        Assert.IsType<AuthScreen>(tune.AppFlow.Screens.CurrentScreen);
    }

    [Fact]
    public void SigningUpWithATakenNameOpensTheLoginPage()
    {
        var tune = ShellScene.Load();
        SignUp("taken");
        tune.Logout();
        ShellScene.Open<AuthScreen>("auth/signup");
        UIHost.Type("username", "taken");
        UIHost.Type("email", "other@example.com");
        UIHost.Type("password", "secret");
        UIHost.Click("submit");
        // A taken name sends the player to the login path, with a toast saying so.
        ShellScene.RunUntil(() => tune.Navigator.CurrentPage?.Path == "auth/login");
        Assert.Contains("Label #toastTitle \"Already signed up\"", Screen());
    }

    [Fact]
    public void LosingFocusPausesTheAppAndAUserPauseOutlastsIt()
    {
        var flow = ShellScene.Load().AppFlow;
        // Trace: losing focus pauses by App and stops the uptimer; a user pause then outlasts
        // regaining focus; lifting it gives None and restarts the timer.
        PlayerLoop.SendFocus(false);
        Assert.Equal((PauseSource.App, false), (flow.PauseState, ShellScene.Load().App.Uptimer.IsRunning));
        flow.SetPausedBy(PauseSource.User, true);
        PlayerLoop.SendFocus(true);
        Assert.Equal((PauseSource.User, false), (flow.PauseState, ShellScene.Load().App.Uptimer.IsRunning));
        flow.SetPausedBy(PauseSource.User, false);
        Assert.Equal((PauseSource.None, true), (flow.PauseState, ShellScene.Load().App.Uptimer.IsRunning));
    }

    [Fact]
    public void FindMusicListsThePublicScoresWhoseTitleMatches()
    {
        ShellScene.Open<Pages.CreateMusic.CreateScreen>("create-music");
        UIHost.Type("searchField", "fsharp");
        UIHost.Click("searchBtn");
        ShellScene.RunUntil(() => UIHost.Find("FSharp Minor Scale") != null);
        // Both FSharp scales match the search; ordering the names makes the check independent of
        // list order.
        Assert.Equal(["FSharp Major Scale", "FSharp Minor Scale"], ((ListView)UIHost.Find("results")).Children()
            .Select(r => r.Q<Label>("name").text).Order());
    }

    [Fact]
    public void AJamHostSeesItsCodeAndItselfUntilLeaving()
    {
        var tune = ShellScene.Load();
        // Reuses whoever is signed in from an earlier test, signing up only when nobody is.
        if (!tune.IsLoggedIn()) SignUp("jo");
        ShellScene.Open<Pages.Jams.JamScreen>("jam");
        UIHost.Click("hostBtn");
        ShellScene.RunUntil(() => UIHost.Find("leaveBtn") != null);
        var screen = Screen();
        // The host sees a six-character code of capitals and digits, and itself marked both host
        // and you.
        Assert.Matches("Label #keyLbl \"[A-Z0-9]{6}\"", screen);
        Assert.Contains("(Host) (you)", screen);

        UIHost.Click("leaveBtn");
        ShellScene.RunUntil(() => UIHost.Find("hostBtn") != null);
    }

    /// <summary>After the host signs out, another user joins the code and sees both by name; a Leave the server
    /// refuses (the jam closed meanwhile) shows as a toast.</summary>
    [Fact]
    public void ASecondUserJoinsTheJamTheFirstHostsAndSeesBothByName()
    {
        var tune = ShellScene.Load();
        if (tune.IsLoggedIn()) tune.Logout();
        SignUp("hosta");
        ShellScene.Open<Pages.Jams.JamScreen>("jam");
        UIHost.Click("hostBtn");
        ShellScene.RunUntil(() => UIHost.Find("leaveBtn") != null);
        // The code is read before signing out; the jam stays in the store for the second user to
        // join.
        var code = ((Label)UIHost.Find("keyLbl")).text;
        tune.Logout();
        SignUp("guestb");

        ShellScene.Open<Pages.Jams.JamScreen>("jam");
        UIHost.Type("codeField", code);
        UIHost.Click("joinBtn");
        ShellScene.RunUntil(() => UIHost.Find("leaveBtn") != null);
        var screen = Screen();
        Assert.Contains("Label \"hosta (Host)\"", screen);
        Assert.Contains("Label \"guestb (GuestConnected) (you)\"", screen);

        // Closing the session straight in the store makes the server refuse the Leave, which shows
        // as a toast naming the code.
        tune.App.Data.All<Veldetro.Core.Jams.Data.JamSession>().Single(s => s.Key == code).ClosedAt = DateTime.UtcNow;
        UIHost.Click("leaveBtn");
        ShellScene.RunUntil(() => UIHost.Find("toastTitle") != null);
        Assert.Contains("No open jam session " + code, Screen());
    }

    [Fact]
    public void AnInstrumentIsPickedInAPopupByPressingAKeyOnIt()
    {
        var tune = ShellScene.Load();
        // MIDI startup is not awaited; frames run until a device is listed as connected.
        tune.AudioVideo.Midi.Startup().Forget();
        ShellScene.RunUntil(() => tune.AudioVideo.Instruments.ConnectedMidiDevices.Any());
        tune.AudioVideo.Instruments.CurrentInstrument = null; // none picked by an earlier test
        // Turned into a Task so RunUntil can poll its completion between frames.
        var pick = tune.AppFlow.SelectInstrument().AsTask();
        ShellScene.RunUntil(() => UIHost.Find("prompt") != null);
        Assert.Contains("Label #titleLbl \"Select an Instrument...\"", Screen());

        Audio.Midi.Shared.MidiINDeviceSTANDALONE.NoteOn(60);
        ShellScene.RunUntil(() => pick.IsCompleted);
        // The popup returns the input device of the instrument it picked, and the prompt is gone
        // afterwards.
        Assert.Same(tune.AudioVideo.Instruments.CurrentInstrument.MidiInputDevice, pick.Result);
        Assert.Null(UIHost.Find("prompt"));
    }
}
