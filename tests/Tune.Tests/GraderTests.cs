using IZ.Core.Contexts;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Grading.DrillDowns;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using Veldetro.Midi.Recording;
using Xunit;

namespace Tune.Tests;

public class GraderTests
{
    /// <summary>How a note of the tune is played in an attempt (by number, from 1): on time unless the plan says otherwise.</summary>
    private delegate string Plan(int attempt, GradedNote note);

    /// <summary>
    /// Grades the tune at the level, frame by frame on one thread: each frame runs what was posted
    /// to it, plays what is due as the recording's clock reaches it (a tenth of a second early or
    /// late, a semitone too high, or not at all, as planned; held to its end), moves the clock on
    /// and updates the grader; until the session ends, which the engraver does once a goal is met.
    /// </summary>
    private static (Grader, RecordingEngraver) PlaySession(SkillLevel level, Plan plan)
    {
        var loop = new FrameLoop();
        var outer = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(loop);
        try
        {
            var clock = new TestClock();
            var app = new ZApp(new ServiceCollection().AddSingleton<TimeProvider>(clock));
            var client = new PracticeClient(app);
            var part = client.Store(loop.Run(EngravingTests.LoadTune(client)));
            var state = new UserTrainingState(client, client.User, loop.Run(client.BeginPractice()), InstrumentType.Piano);
            var trainer = loop.Run(state.TrainScorePart(part).GetNextScoreTrainer(null));
            var keys = new TestKeys();
            var recording = new MidiRecording(client, keys);
            var view = new RecordingEngraver { GoalComplete = g => g.EndSessionNow() };
            var grader = new Grader(client, trainer, recording, view, loop.Run(state.BeginScore(part, null)));
            var done = grader.GradeSession(part.ToGradingOptions().WithSkillLevel(level)).AsTask();

            var played = new HashSet<GradedNote>();
            var held = new List<(int Key, decimal Until)>();
            for (var frame = 0; !done.IsCompleted && frame < 50000; frame++)
            {
                loop.RunPosted();
                var attempt = grader.CurrentAttempt;
                if (attempt == null || !grader.IsActive)
                {
                    Thread.Sleep(2);
                    continue;
                }
                var now = recording.CurrentTime;
                foreach (var h in held.Where(h => h.Until <= now).ToList())
                {
                    keys.Release(h.Key);
                    held.Remove(h);
                }
                foreach (var note in attempt.AllMarks.SelectMany(m => m.GradedNotes).Where(n => !played.Contains(n)).ToList())
                {
                    var how = plan(grader.Attempts.Count, note);
                    var at = note.ExpectedAttackTime + how switch { "early" => -.1m, "late" => .1m, _ => 0 };
                    if (now < at) continue;
                    played.Add(note);
                    if (how == "skip") continue;
                    var key = note.ExpectedSemitone + (how == "wrong" ? 1 : 0);
                    keys.Press(key);
                    held.Add((key, note.ExpectedReleaseTime ?? now + .2m));
                }
                clock.Advance(.01m);
                grader.UpdateLoop();
            }
            Assert.True(done.IsCompletedSuccessfully, $"{done.Status} {done.Exception} {string.Join(",", grader.Attempts.Select(a => a.Reason + ":" + a.NotesHit + "/" + a.NoteCount))}");
            return (grader, view);
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(outer);
        }
    }

    private static string Marked(GradedObject grade) => grade is GradedNote { IsHit: true } n
        ? n.TimingAttack > GradedNote.PerfectWindow ? "early" : n.TimingAttack < -GradedNote.PerfectWindow ? "late" : "right"
        : "missed";

    [Fact]
    public void GraderMarksNotesAsTheyArePlayedDrillsDownRetriesAndStoresEachAttempt()
    {
        // first time through: one note early, one late, one wrong, then the chord opening measure 2
        // missed, which drills down on that measure; resumed from there with a wrong note, it is
        // played again, cleanly, which meets the goal
        var (grader, view) = PlaySession(SkillLevel.Expert, (attempt, note) => (attempt, note.BeatNumber) switch
        {
            (1, 1) => "early", (1, 2) => "late", (1, 3) => "wrong", (1, 8) => "skip", (3, 14) => "wrong", _ => "on time"
        });

        Assert.Equal(new[] { "Next Section", "Drill-Down", "Resuming Section", "Restart Attempt" }, grader.Attempts.Select(a => a.Reason));
        var part = grader.ScorePart;
        var first = part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).Where(m => m.BeatNumber is <= 4 or 8)
            .SelectMany(m => m.Notes).OrderBy(n => n.BeatNumber).ThenBy(n => n.MarkMeasureStaffId);
        Assert.Equal(new[] { "right", "right", "early", "late", "missed", "right", "missed", "missed" },
            first.Select(n => Marked(view.NoteGrades[0][n.GetScoreUuid()])));
        Assert.Equal(2, view.ExtraNotes.Count);
        var (drill, resume, retry) = (grader.Attempts[1].Options, grader.Attempts[2].Options, grader.Attempts[3].Options);
        Assert.Equal((0, 1L, 1L), (drill.DrillDownAttempt, drill.MeasureStart, drill.MeasureStop));
        Assert.Equal((1L, 2L, 1), (resume.MeasureStart, retry.MeasureStop, retry.RetryAttempt));
        var last = view.NoteGrades[3].Values.OfType<GradedNote>().Where(n => n.Id.StartsWith(grader.Attempts[3].Id + "/")).ToList();
        Assert.Equal(new[] { "right" }, last.Select(Marked).Distinct());
        Assert.Equal(5, last.Count);
        // each attempt graded again and kept by the server
        var stored = grader.Context.App.Data.All<GradedAttempt>();
        Assert.Equal(grader.Attempts.Select(a => a.NotesHit).Order(), stored.Select(a => a.NotesHit).Order());
        Assert.True(view.SessionEnded);
    }

    /// <summary>The points shown while a tune is played are those kept by the server for the same notes.</summary>
    [Fact]
    public void LivePointsAgreeWithTheStoredGrade()
    {
        var (grader, _) = PlaySession(SkillLevel.Expert, (_, _) => "on time");
        var live = grader.Attempts.Single();
        var stored = grader.Context.App.Data.All<GradedAttempt>().Single();
        Assert.NotSame(live, stored);
        Assert.Equal((live.NotesHit, live.Points), (stored.NotesHit, stored.Points));
    }

    /// <summary>
    /// A drill-down plays the measures missed in, then resumes the section from the last of them
    /// (the one before it when there are several); it plays them again while they aren't clean, up
    /// to three times.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 0, 0, 16, 0, null, null)]
    [InlineData(1, 1, 0, 8, 16, 8, 4, 1)]
    [InlineData(1, 1, 2, 8, 16, 8, 4, null)]
    [InlineData(1, 1, 0, 8, 16, 8, 5, null)]
    public async Task DrillDownsPlayTheMeasuresThenResumeOrRepeatTillClean(long first, long last, int round, long start, long stop, long resume, int? hits, int? again)
    {
        var ctx = new TestContext();
        var part = await EngravingTests.LoadTune(ctx);
        var session = new UserScoreSession { Context = ctx, Id = "s", ScorePart = part };
        var attempt = session.CreateAttempt(part.ToGradingOptions().WithSkillLevel(SkillLevel.Expert));

        var drill = new DrillDown(attempt, new MeasureRange(first, last), GradingGroup.Notes).Options;
        Assert.Equal(((int?)0, start, stop, resume, 24L), (drill.DrillDownAttempt, drill.BeatStart, drill.BeatStop, drill.ResumeOptions.BeatStart, drill.ResumeOptions.BeatStop));
        if (hits == null) return;
        drill.DrillDownAttempt = round;
        var drilled = session.CreateAttempt(drill);
        (drilled.NoteCount, drilled.NotesHit) = (5, (uint)hits);
        var repeat = new DrillDown(attempt, new MeasureRange(first, last), GradingGroup.Notes).AsRepeat(drilled)?.Options;
        Assert.Equal(again, repeat?.DrillDownAttempt);
        if (repeat != null) Assert.Same(drill.ResumeOptions, repeat.ResumeOptions);
    }

    /// <summary>
    /// A recording times each key in score time (its clock since recording started, at the tempo's
    /// multiple, from the offset) and hears keys only while recording; a note-on without velocity
    /// lets a key go as a note-off does.
    /// </summary>
    [Theory]
    [InlineData(1, 0, false, "60 2-3, 64 2.5-")]
    [InlineData(.5, -4, false, "60 -3--2.5, 64 -2.75-")]
    [InlineData(1, 0, true, "")]
    public void MidiRecordingTimesKeysInScoreTimeWhileRecording(decimal multiplier, decimal offset, bool stopped, string played)
    {
        var clock = new TestClock();
        using var app = new ZApp(new ServiceCollection().AddSingleton<TimeProvider>(clock));
        var keys = new TestKeys();
        var recording = new MidiRecording(app, keys) { TempoMultiplier = multiplier, OffsetTime = offset };
        var notes = new List<Veldetro.Core.Recording.PlayedNote>();
        recording.OnNotePressed += (_, n) => notes.Add(n);
        clock.Advance(5);
        recording.StartRecording(true);
        if (stopped) recording.StopRecording();

        clock.Advance(2);
        keys.Press(60);
        clock.Advance(.5m);
        keys.Press(64);
        clock.Advance(.5m);
        keys.Press(60, 0);
        Assert.Equal(played, string.Join(", ", notes.Select(n => $"{n.Semitone} {n.TimeStart:0.##}-{n.TimeEnd:0.##}")));
        Assert.Equal(stopped ? "" : "64", string.Join(" ", recording.PressedNotes.Select(n => n.Semitone)));
    }
}
