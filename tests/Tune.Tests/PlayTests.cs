using Audio.Midi.Shared;
using IZ.Core.Auth.Args;
using IZ.Core.Data;
using Lib;
using Lib.Behaviours;
using Lib.Utils;
using Crosstales.FB;
using Pages.Account;
using Pages.CreateMusic;
using Pages.Exercises;
using Pages.Play.Engraving;
using Pages.Play.InfiniteScroll;
using UnityEngine;
using UnityEngine.UIElements;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Exercises;
using Xunit;
using Xunit.Abstractions;

namespace Tune.Tests;

[Collection("Seeds")]
public class PlayTests(ITestOutputHelper output)
{
    /// <summary>Frames a few milliseconds apart, as MIDI reaches the app between frames.</summary>
    private static void Until(Func<bool> done)
    {
        for (var i = 0; i < 1000 && !done(); i++)
        {
            PlayerLoop.RunFrame();
            Thread.Sleep(5);
        }
        Assert.True(done(), "the scene never got there");
    }

    private static void Frames(int n) => Until(() => n-- <= 0);

    private static void Key(params int[] pitches)
    {
        foreach (var p in pitches) MidiINDeviceSTANDALONE.NoteOn(p, 90);
        Frames(4);
        foreach (var p in pitches) MidiINDeviceSTANDALONE.NoteOff(p);
        Frames(4);
    }

    private static IEnumerable<T> Drawn<T>(MonoBehaviour owner) where T : MonoBehaviour =>
        owner.GetActivePooledObjects<MusicRenderer>().SelectMany(Drawn<T>).Concat(owner.GetActivePooledObjects<T>());

    private static TuneUnity SignedIn(string name)
    {
        var tune = ShellScene.Load();
        var signup = tune.Signup(new SignUpArgs { Username = name, Email = name + "@example.com", Password = "keys" }).AsTask();
        Until(() => signup.IsCompleted);
        Frames(20);
        Until(() => tune.AppFlow.Screens.CurrentScreen is AccountScreen && tune.AudioVideo.Instruments.ConnectedMidiDevices.Any());
        return tune;
    }

    /// <summary>
    /// A scale picked in Exercises, the instrument picked and the begin prompt passed by a key: a
    /// wrong note shows where it was heard and the hint keyboard lights the awaited key; the scale
    /// then played note by note is graded, its heads drawn in the grade's color as the music
    /// scrolls, kept by the server and reported by the next begin prompt.
    /// </summary>
    [Fact]
    public void AScalePickedInExercisesIsPlayedOnTheKeyboardGradedAndDrawn()
    {
        var tune = SignedIn("pianist");
        var scale = Lib.TuneLib.Find<ScalesSeed>().GetKeySignatureScores(new KeySignature()).First(s => s.Title == "C Major Scale");
        var notes = scale.Parts.Single().Staves[0].Measures.SelectMany(m => m.Marks).Where(m => m.BeatNumber < 32 && m.HasNote)
            .OrderBy(m => m.BeatNumber).Select(m => (int)m.PlayedNotes.Single().Pitch.ToSemitoneNumber()).ToList();

        ShellScene.Open<ExercisesScreen>("exercises");
        UIHost.Select("scales", "C Major Scale");
        PickInstrument();
        Until(() => UIHost.Find("Press any key to begin.") != null);
        Assert.Equal("Next Up: Next Section: Melody Only", ((Label)UIHost.Find("nextText")).text);
        Key(60);
        Until(() => UIHost.Find("Press any key to begin.") == null);

        var viz = TuneUnityApp.Singleton.DiContainer.Resolve<InfiniteScrollViz>();
        Key(notes[0] + 1);
        Until(() => UIHost.Find("C")?.GetClasses().Contains("highlightedKey") == true && Drawn<ExtraNoteRenderer>(viz.MusicContainer).Any());
        Assert.Contains("highlightedKey", UIHost.Find("C").GetClasses());
        Assert.Equal(EngravingStyles.Extra.ToUnityColor(), Drawn<ExtraNoteRenderer>(viz.MusicContainer).Single().GetComponent<SpriteRenderer>().color);
        foreach (var note in notes) Key(note);
        Until(() => UIHost.Find("outcomeTitle") != null);
        output.WriteLine(UIHost.Render());

        Assert.Equal(("Let's try again...", "15/15 notes, 1 extra"), (((Label)UIHost.Find("outcomeTitle")).text, ((Label)UIHost.Find("notes")).text));
        Until(() => tune.App.Data.All<GradedAttempt>().Any(a => a.ExpectedScorePartScoreId == scale.Id));
        var attempt = tune.App.Data.All<GradedAttempt>().Single(a => a.ExpectedScorePartScoreId == scale.Id);
        Assert.Equal((15u, 15u, 1u), (attempt.NoteCount, attempt.NotesHit, attempt.NotesExtra));
        var heads = Drawn<GlyphRenderer>(viz.MusicContainer).Select(g => g.GetComponent<SpriteRenderer>())
            .Where(r => r.sortingOrder == (int)EngravingStyle.Note).ToList();
        Assert.Equal(notes.Count, heads.Count);
        // (the grader ends an attempt before it redraws the note that ended it)
        Assert.InRange(heads.Count(h => h.color.Equals(EngravingStyles.OnTime.ToUnityColor())), notes.Count - 1, notes.Count);
        Assert.True(viz.MusicContainer.transform.localPosition.x < 0, "the music scrolled by");
        // the music before the attempt fades in, after it fades out
        Assert.Equal(["0 1", "1 0"], Drawn<FadeRenderer>(viz.MusicContainer).Select(f => string.Join(" ", f.LineRenderer.colorGradient.alphaKeys.Select(k => k.alpha))).Order());
        Quit();
    }

    /// <summary>
    /// A visitor who picks a scale is sent to sign up and comes back; the new user's pick starts the
    /// keyboard (no Account page opened), and Exit while the begin prompt is up goes back to Exercises
    /// with no error.
    /// </summary>
    [Fact]
    public void AVisitorPicksAScaleSignsUpPlaysItAndExitsBackToExercises()
    {
        var tune = ShellScene.Load();
        if (tune.IsLoggedIn()) tune.Logout();
        Until(() => !tune.IsLoggedIn());
        var exercises = ShellScene.Open<ExercisesScreen>("exercises");
        UIHost.Select("scales", "C Major Scale");
        Until(() => UIHost.Find("Create a free account to play") != null && UIHost.Find("email") != null);
        UIHost.Type("username", "newcomer");
        UIHost.Type("email", "newcomer@example.com");
        UIHost.Type("password", "secret");
        UIHost.Click("submit");
        Until(() => tune.AppFlow.Screens.CurrentScreen == exercises && UIHost.Find("scales") != null);

        UIHost.Select("scales", "C Major Scale");
        PickInstrument();
        Until(() => UIHost.Find("Press any key to begin.") != null);
        UIHost.Click("exitButton");
        Until(() => UIHost.Find("exitButton") == null && UIHost.Find("scales") != null);
        Frames(10);
        Assert.Null(UIHost.Find("Train"));
        tune.AudioVideo.Instruments.CurrentInstrument = null;
    }

    /// <summary>
    /// The Create screen's lesson chooser lists the seeded lessons; First Scales picked, its G major scale step
    /// plays and the right notes pass it, so the student's saved step is the last, the lesson complete.
    /// </summary>
    [Fact]
    public void ALessonPickedOnTheCreateScreenPlaysItsStepsInOrder()
    {
        var tune = SignedIn("student");
        tune.AudioVideo.Instruments.CurrentInstrument = null; // none picked by an earlier test
        var scale = Lib.TuneLib.Find<ScalesSeed>().GetKeySignatureScores(new KeySignature(Veldetro.Core.Sounds.Notes.NoteProperName.G, SongKeyMode.Major))
            .First(s => s.Title == "G Major Scale");
        ShellScene.Open<CreateScreen>("create-music");
        UIHost.Click("lessonsBtn");
        Until(() => Texts("lessonList") == "First Chords First Notes First Scales");
        UIHost.Select("lessonList", "First Scales");
        PickInstrument();
        Until(() => UIHost.Find("Press any key to begin.") != null);
        Assert.Equal(1, tune.Me.UserData.Lessons.Single().CurrentStepOrder);
        Key(60);
        Until(() => UIHost.Find("Press any key to begin.") == null);
        foreach (var mark in scale.Parts.Single().Staves[0].Measures.SelectMany(m => m.Marks).Where(m => m.HasNote).OrderBy(m => m.BeatNumber))
            Key(mark.PlayedNotes.Select(n => (int)n.Pitch.ToSemitoneNumber()).ToArray());
        Until(() => tune.Me.UserData.Lessons.Single().IsComplete);
        Assert.Equal(2, tune.Me.UserData.Lessons.Single().CurrentStepOrder);
        TuneUnity.Singleton.AudioVideo.Instruments.CurrentInstrument = null;
    }

    /// <summary>What is in the element named, in order.</summary>
    private static IEnumerable<VisualElement> Within(string name)
    {
        IEnumerable<VisualElement> All(VisualElement e) => e.Children().SelectMany(c => All(c).Prepend(c));
        return All(UIHost.Find(name));
    }

    private static string Texts(string name) => string.Join(" ", Within(name).OfType<Label>().Select(l => l.text).Where(t => !string.IsNullOrEmpty(t)));

    /// <summary>The instrument is picked by a key on it, once an app run.</summary>
    private static void PickInstrument()
    {
        Frames(10);
        if (UIHost.Find("Press any key on the instrument you want to play.") != null) Key(60);
    }

    /// <summary>Passes the begin prompt, then quits; the scene's next test picks its instrument afresh.</summary>
    private static void Quit()
    {
        Key(60);
        Until(() => UIHost.Find("Press any key to begin.") == null);
        UIHost.Click("exitButton");
        Until(() => UIHost.Find("exitButton") == null);
        TuneUnity.Singleton.AudioVideo.Instruments.CurrentInstrument = null;
    }

    /// <summary>
    /// New material is a chordle quiz: the chunk's notes asked as degrees of the key, each answered
    /// by the key played (green once its chord is past and right), the chunk revealed when its goal
    /// is met; Next goes on past the intro, after the begin prompt.
    /// </summary>
    [Fact]
    public void NewMaterialIsQuizzedAsAChordleThenRevealed()
    {
        var tune = SignedIn("listener");
        var load = GradingTests.LoadScale(tune);
        Until(() => load.IsCompleted);
        var part = load.Result;
        tune.App.Data.Save(part.Score, DataState.Created);
        tune.App.Data.Save(part, DataState.Created);
        var keys = part.Segments[0].Chunks[0].Marks.Where(m => m.MeasureStaffId == 0).OrderBy(m => m.BeatNumber)
            .Select(m => (int)m.PlayedNotes.Single().Pitch.ToSemitoneNumber()).ToList();

        tune.AppFlow.Play.PlayScore(null, part.Score).Forget();
        PickInstrument();
        Until(() => UIHost.Find("replayButton") != null);
        Assert.Equal("1 2 3 4", Texts("questionNotes"));
        Key(keys[0]);
        Key(keys[1]);
        Until(() => Texts("notes") == "C D ♪ ♪");
        Assert.Equal(["successLightBk", "successLightBk", "grayDarkBk"],
            Within("answers").Where(e => e.name == "chord").Take(3).Select(c => c.GetClasses().Single(k => k != "chord")));
        Key(keys[2]);
        Key(keys[3]);
        Until(() => UIHost.Find("nextButton") != null);
        Assert.Equal("C D E F", Texts("rightHandNotes"));

        UIHost.Click("nextButton");
        Until(() => UIHost.Find("outcomeTitle") != null);
        output.WriteLine(UIHost.Render());
        Assert.Null(UIHost.Find("replayButton"));
        Assert.Equal(("Excellent!", "Next Up: Next Section: Melody Only"), (((Label)UIHost.Find("outcomeTitle")).text, ((Label)UIHost.Find("nextText")).text));
        Quit();
    }

    /// <summary>
    /// A MusicXML file uploaded on the Create screen is listed under My music; picked, it plays (its
    /// new material quizzed as a chordle), and Exit returns to the Create screen.
    /// </summary>
    [Fact]
    public void AScoreUploadedOnTheCreateScreenIsListedAndPlays()
    {
        SignedIn("composer");
        ShellScene.Open<CreateScreen>("create-music");
        FileBrowser.NextPick = Path.Combine(AppContext.BaseDirectory, "Data", "scale.xml");
        UIHost.Click("uploadStartBtn");
        Until(() => Texts("scoreList") == "Scale Up And Down");

        UIHost.Select("scoreList", "Scale Up And Down");
        PickInstrument();
        Until(() => UIHost.Find("replayButton") != null);
        Assert.Equal("1 2 3 4", Texts("questionNotes"));
        Quit();
        Until(() => UIHost.Find("uploadStartBtn") != null);
    }
}
