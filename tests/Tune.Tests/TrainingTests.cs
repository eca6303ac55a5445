/*
 * Runs the trainers end to end on a PracticeClient: a scale part, key signature warm-ups, a triad
 * plan and a lesson. FirstOptions asks a trainer for its first score trainer and that for its
 * first grading options. client.Grade stores a played attempt, and a UserTrainingState built
 * afterwards reads it back, which is how each test sees progress.
 */
using IZ.Core.Contexts;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Lessons;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Xunit;

namespace Tune.Tests;

public class TrainingTests
{
    /// <summary>
    /// C is the default KeySignature; G is G major.
    /// </summary>
    private static readonly KeySignature C = new(), G = new(NoteProperName.G, SongKeyMode.Major);

    /// <summary>
    /// Passing null asks for the first score trainer and its first options.
    /// </summary>
    private static async Task<GradingOptions> FirstOptions(ITrainer trainer) =>
        await (await trainer.GetNextScoreTrainer(null)).GetNextGradingOptions(null);

    /// <summary>The first count of the playable's melody notes, one a second.</summary>
    private static IEnumerable<(int, decimal)> Melody(IAmPlayable playable, int count) =>
        playable.PracticeScorePart.PrimaryStaff.Measures.SelectMany(m => m.Marks).Where(m => ((IBeatSpan)playable).ContainsBeatNumber(m.BeatNumber))
            .SelectMany(m => m.PlayedNotes).Take(count).Select((n, i) => ((int)n.Pitch.ToSemitoneNumber(), (decimal)i));

    [Fact]
    public async Task TrainScorePartIntroducesTheFirstChunkThenMovesOnOnceItIsGraded()
    {
        using var app = new ZApp();
        var client = new PracticeClient(app);
        var part = client.Store(await GradingTests.LoadScale(client));
        var practice = await client.BeginPractice();

        // An ungraded part is expected to be introduced by its first chunk at MelodyIntro.
        var first = await FirstOptions(new UserTrainingState(client, client.User, practice, InstrumentType.Piano).TrainScorePart(part));
        await client.Grade(practice, part, first, Melody(first.Playable, 4));
        // A fresh state reads the grade just stored; the trainer is then expected to move to the
        // whole first segment at MelodyOnly.
        var next = await FirstOptions(new UserTrainingState(client, client.User, practice, InstrumentType.Piano).TrainScorePart(part));

        Assert.Equal((part.Segments[0].Chunks[0], SkillLevel.MelodyIntro), (first.Playable, first.Skill));
        Assert.Equal((part.Segments[0], SkillLevel.MelodyOnly), (next.Playable, next.Skill));
    }

    [Fact]
    public async Task KeySignatureTrainersWarmUpOnTheHeaviestScaleSectionUntilTheWarmUpTimeIsUsed()
    {
        using var app = new ZApp();
        var client = new PracticeClient(app);
        var practice = await client.BeginPractice();
        // 0.1 minutes is six seconds, which the eight-note attempt below, spread over seconds 0 to
        // 7, goes past.
        practice.PracticeDay.PracticePlan.KeySignatureWarmUpMinutes = 0.1;
        var state = new UserTrainingState(client, client.User, practice, InstrumentType.Piano);

        var first = await FirstOptions(state.TrainKeySignature(C));
        var part = client.Store(first.Playable.PracticeScorePart);
        // Half the section's notes: a score of one half lightens it below the next section.
        await client.Grade(practice, part, first, Melody(first.Playable, 8).Where((n, i) => i % 2 == 0));
        var next = await FirstOptions(new UserTrainingState(client, client.User, practice, InstrumentType.Piano).TrainKeySignature(C));

        // C is given twice, once as a new default KeySignature, together with G, and the test
        // expects two plans for these three keys.
        var warmUp = state.WarmUpKeySignatures(C, new KeySignature(), G);
        var trainer = await warmUp.GetNextScoreTrainer(null);
        var result = await client.Grade(practice, part, await trainer.GetNextGradingOptions(null), Melody(first.Playable, 8), C.Numeric);
        await trainer.GetRetryGradingOptions(result.Attempt);

        Assert.Equal(("Single Octave", GradingGroup.WarmUp), (((ScoreSegment)first.Playable).Heading, first.Focus));
        Assert.Equal("Ascending Section", ((ScoreSegment)next.Playable).Heading);
        Assert.Equal(2, warmUp.Plans.Length);
        // Once the warm-up time is used, no score trainer follows the first.
        Assert.Null(await warmUp.GetNextScoreTrainer(trainer));
    }

    [Fact]
    public async Task TheTriadWarmUpOfAKeyHandsOutItsSegmentsInOrderThoughNoneIsPlayedYet()
    {
        using var app = new ZApp();
        var client = new PracticeClient(app);
        // The plan at index 1 is the one under test; its playables are expected to be the
        // ascending and descending sections in that order.
        var triads = new UserTrainingState(client, client.User, await client.BeginPractice(), InstrumentType.Piano).TrainKeySignature(G).Plans[1];

        var trainer = await triads.GetNextScoreTrainer(null);
        var first = await trainer.GetNextGradingOptions(null);

        var segments = ((Trainer)triads).Playables;
        Assert.Equal(["Ascending Section", "Descending Section"], segments.Select(p => ((ScoreSegment)p).Heading));
        Assert.Equal((segments[0], GradingGroup.WarmUp), (first.Playable, first.Focus));
        // This plan hands out one score trainer only.
        Assert.Null(await triads.GetNextScoreTrainer(trainer));
    }

    [Fact]
    public async Task LessonTrainerGivesTheStepsWithAPartInOrderOnce()
    {
        using var app = new ZApp();
        var client = new PracticeClient(app);
        ScorePart a = await GradingTests.LoadScale(client), b = await GradingTests.LoadScale(client);
        // The middle step has no part and is expected to be skipped; the last step also sets a
        // passing level of Beginner.
        var lesson = new Lesson { Steps = [new LessonStep { ScorePart = a }, new LessonStep(), new LessonStep { ScorePart = b, PassingLevel = SkillLevel.Beginner }] };
        var trainer = new LessonTrainer(new UserTrainingState(client, client.User, null, InstrumentType.Piano), lesson);

        var steps = new List<ScorePart>();
        // Each trainer is fed back in to get the next until null; nothing is graded, so each part
        // is expected once, in step order.
        for (var t = await trainer.GetNextScoreTrainer(null); t != null; t = await trainer.GetNextScoreTrainer(t)) steps.Add(t.ScorePart);

        Assert.Equal([a, b], steps);
    }
}
