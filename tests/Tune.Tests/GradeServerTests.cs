using IZ.Client;
using IZ.Core.Contexts;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Xunit;

namespace Tune.Tests;

public class GradeServerTests
{
    private static readonly int[] Scale = [60, 62, 64, 65, 67, 69, 71, 72, 72, 71, 69, 67, 65, 64, 62, 60];

    [Fact]
    public async Task GradeMutationsRecordAttemptsForTheSignedInUserAndSkillQueryReadsThemBack()
    {
        using var app = new ZApp();
        var client = new PracticeClient(app);
        var part = client.Store(await GradingTests.LoadScale(client));
        var chunk = part.Segments[0].Chunks[0];

        var practice = await client.BeginPractice();
        var session = await client.BeginRequest<GradeMutations>().GradeScoreBegin(practice.Id, part.ScoreId, part.Id).Execute();
        // Notes as the client sends them: each with the graded note it hit, relative to the attempt.
        var packed = Scale.Take(4).Select((s, i) => $"{s}|{i}|{i + 1}|0|0/0/{i}/0").ToList();
        var opts = GradingOptions.ForPlayable(chunk).WithSkillLevel(SkillLevel.Expert);
        var result = await client.BeginRequest<GradeMutations>().GradeScoreAttempt(session.Id, packed, opts).Execute();
        var skills = await client.BeginRequest<SkillQuery>().GetSkillScores([part.ScoreId], InstrumentType.Piano).Execute();

        Assert.Equal((session.Id + "/0", 4u, 10000), (result.Attempt.Id, result.Attempt.NotesHit, (int)result.Attempt.Score));
        Assert.Same(result.Attempt, session.Attempts.Single());
        Assert.Equal(1u, practice.PracticeDay.ScoresOpened);
        var skill = Assert.Single(skills);
        Assert.Equal((chunk.GetPlayableUuid(), SkillLevel.Master, (short)10000, 1), (skill.GetPlayableUuid(), skill.Skill, skill.Score, skill.PlayCount));
    }
}
