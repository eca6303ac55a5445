/*
 * Checks two training rules on stored skills: how a part's chunks group into practice blocks, and
 * which scale section the weights pick next. StateWithSkills saves a UserSkillSet for a new
 * practice client and loads a UserTrainingState over it, so each playable's level and score come
 * from the store.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Grading.Training.Trainers.Weights;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Time;
using Xunit;

namespace Tune.Tests;

public class TrainingRuleTests
{
    /// <summary>A training state whose stored skills give each playable a level (and a score).</summary>
    private static async Task<IUserTrainingState> StateWithSkills(ZApp app, params (IAmPlayable playable, SkillLevel skill, short score)[] skills)
    {
        var client = new PracticeClient(app);
        var set = app.Data.Save(UserSkillSet.Create(app, client.User.Id, InstrumentType.Piano), DataState.Created);
        foreach (var (p, skill, score) in skills)
            set.Songs.Add(new UserSkillSong { ScoreId = p.PracticeScorePart.ScoreId, ScorePartId = p.PracticeScorePart.Id, PlayableIndex = p.PlayableIndex, Skill = skill, Score = score, PlayCount = 1 });
        var state = new UserTrainingState(client, client.User, null, InstrumentType.Piano);
        // With no skills given nothing is loaded here; the section test loads its playables itself
        // afterwards.
        if (skills.Any()) await state.LoadStateForPlayables(skills.Select(s => s.playable).ToArray());
        return state;
    }

    /// <summary>scale.xml's four chunks at the given levels, grouped for practice at total beginner, or for intros up to melody only.</summary>
    [Theory]
    [InlineData("0 0 0 0", false, "[0+16]")]
    [InlineData("0 5 0 0", false, "[0+8] [0+12]")]
    [InlineData("5 0 0 0", false, "[4+12]")]
    [InlineData("-4 -4 -4 -4", true, "[0+4] [4+4] [8+4] [12+4]")]
    public async Task PracticeBlocksGroupChunksAtOrBelowTheLevel(string levels, bool intro, string blocks)
    {
        using var app = new ZApp();
        var part = await GradingTests.LoadScale(app);
        var chunks = part.Segments.SelectMany(s => s.Chunks).ToList();
        // Each level in the string maps in order to one of the four chunks, all scored 5000; for
        // example "0 5 0 0" puts the second chunk at level 5 and the rest at 0.
        var state = await StateWithSkills(app, levels.Split(' ').Select((l, i) => ((IAmPlayable)chunks[i], (SkillLevel)int.Parse(l), (short)5000)).ToArray());

        // For intros every chunk is weighted by the state and grouped up to MelodyOnly; otherwise
        // only chunks at or below TotalBeginner are grouped.
        var grouped = intro
            ? PracticeBlocks.GroupAllChunks(part, state, SkillLevel.MelodyOnly, chunks.Select(c => new WeightedChunk(c, state)).ToArray())
            : PracticeBlocks.AtOrBelowSkillLevel(part, state, SkillLevel.TotalBeginner);

        // The expected string is the blocks' GetBeatRange values joined by spaces, in the order
        // the grouping returns them.
        Assert.Equal(blocks, string.Join(" ", grouped.Select(b => b.GetBeatRange())));
    }

    /// <summary>The C major scale's sections, the first with a past grade or none, picked up to beginner.</summary>
    [Theory]
    [InlineData(null, 0, "Single Octave")]
    [InlineData(SkillLevel.MelodyOnly, 5000, "Ascending Section")]
    [InlineData(SkillLevel.MelodyOnly, 10000, "Single Octave")]
    [InlineData(SkillLevel.Intermediate, 10000, "Ascending Section")]
    public async Task WeightsPickTheSectionWhosePastGradeFitsTheNextLevel(SkillLevel? skill, short score, string picked)
    {
        using var app = new ZApp();
        // The default KeySignature is the C major scale, whose sections include "Single Octave"
        // and "Ascending Section".
        var sections = new ScalesSeed { Context = app }.GetKeySignatureExercisePlayables(new KeySignature()).ToArray();
        // Only the first section gets a past grade; with a null skill nothing is stored and the
        // first section, Single Octave, is picked.
        var state = await StateWithSkills(app, skill == null ? [] : [(sections[0], skill.Value, score)]);
        await state.LoadStateForPlayables(sections);

        // In the rows, MelodyOnly at 5000 moves on to Ascending Section, MelodyOnly at 10000 stays
        // on Single Octave, and Intermediate at 10000 moves on again.
        var next = new WeightedPlayables(state, sections[0].PracticeScorePart, sections).GetNextPlayable(SkillLevel.Beginner);

        Assert.Equal(picked, ((ScoreSegment)next.Playable).Heading);
    }
}
