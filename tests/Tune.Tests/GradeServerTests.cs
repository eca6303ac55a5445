/*
 * Server tests for grading: each one builds a fresh in-process ZApp, signs in through a
 * PracticeClient and stores the scale part. Then it calls the grade, skill, practice, auth or jam
 * requests and checks the reply and the records in app.Data. A grading session comes from
 * GradeScoreBegin inside a practice session and has to exist before GradeScoreAttempt can post
 * notes to its id.
 */
using IZ.Client.Queries;
using IZ.Client;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Auth;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Jams;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Xunit;

namespace Tune.Tests;

public class GradeServerTests
{
    /// <summary>
    /// The 16 MIDI semitones of scale.xml, C4 (60) up to C5 (72) and back, with 72 played twice at
    /// the top.
    /// </summary>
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
        // Grading is limited to the first chunk, so the four packed notes can make a full attempt
        // worth the 10000 score asserted below.
        var opts = GradingOptions.ForPlayable(chunk).WithSkillLevel(SkillLevel.Expert);
        var result = await client.BeginRequest<GradeMutations>().GradeScoreAttempt(session.Id, packed, opts).Execute();
        var skills = await client.BeginRequest<SkillQuery>().GetSkillScores([part.ScoreId], InstrumentType.Piano).Execute();

        // The first attempt's id is the session id followed by "/0". All four notes hit and the
        // score is the maximum, 10000.
        Assert.Equal((session.Id + "/0", 4u, 10000), (result.Attempt.Id, result.Attempt.NotesHit, (int)result.Attempt.Score));
        // The attempt is kept under the stored session, which is the only session in app data.
        Assert.Equal(result.Attempt.Id, app.Data.All<UserScoreSession>().Single().Attempts.Single().Id);
        // Beginning the session counts once as a score opened on the practice day.
        Assert.Equal(1u, app.Data.All<UserPracticeDay>().Single().ScoresOpened);
        var skill = Assert.Single(skills);
        // One skill row exists for the chunk's playable uuid, raised from Expert to Master by the
        // perfect attempt, with one play counted.
        Assert.Equal((chunk.GetPlayableUuid(), SkillLevel.Master, (short)10000, 1), (skill.GetPlayableUuid(), skill.Skill, skill.Score, skill.PlayCount));
    }

    /// <summary>
    /// The whole of scale.xml at a level: the first notes played on time, a second apart (or three
    /// seconds apart, too slow at total beginner).
    /// </summary>
    [Theory]
    [InlineData(SkillLevel.Expert, 16, 1, SkillLevel.Master)]
    [InlineData(SkillLevel.Expert, 12, 1, SkillLevel.Expert)]
    [InlineData(SkillLevel.Expert, 4, 1, SkillLevel.Advanced)]
    [InlineData(SkillLevel.TotalBeginner, 16, 1, SkillLevel.Beginner)]
    [InlineData(SkillLevel.TotalBeginner, 16, 3, SkillLevel.TotalBeginner)]
    public async Task AttemptsMoveTheLevelUpOnAGoodScoreAndDownOnAPoorOne(SkillLevel level, int played, int apart, SkillLevel after)
    {
        // Each row grades a new session at the given level. With notes one second apart, Expert
        // goes to Master with all 16 notes played, stays at 12 and drops to Advanced at 4. At
        // total beginner, one second apart rises to Beginner, while three seconds apart keeps the
        // level.
        using var app = new ZApp();
        var client = new PracticeClient(app);
        var part = client.Store(await GradingTests.LoadScale(client));
        // The i-th note starts at i times apart seconds; for example, with apart 3, the note at
        // index 2 starts at 6 s and the last one at 45 s.
        var notes = Scale.Take(played).Select((s, i) => (s, (decimal)(i * apart)));

        var result = await client.Grade(await client.BeginPractice(), part, part.ToGradingOptions().WithSkillLevel(level), notes);

        Assert.Equal(after, result.Skills.Songs.Single().Skill);
    }

    [Theory]
    [InlineData("visitor")]
    [InlineData("another user")]
    public async Task OnlyTheSessionsOwnerMayGradeInIt(string caller)
    {
        using var app = new ZApp();
        var client = new PracticeClient(app);
        var part = client.Store(await GradingTests.LoadScale(client));
        var session = await client.BeginRequest<GradeMutations>().GradeScoreBegin((await client.BeginPractice()).Id, part.ScoreId, part.Id).Execute();
        // The caller is either a context that is not signed in or a second practice client for
        // user "u2". Neither owns the session.
        IZContext other = caller == "visitor" ? new ClientContext(app) : new PracticeClient(app, "u2");

        // The server's refusal arrives as a GraphException whose inner exception is
        // UnauthorizedAccessException.
        Assert.IsType<UnauthorizedAccessException>((await Assert.ThrowsAsync<GraphException>(() =>
            other.BeginRequest<GradeMutations>().GradeScoreAttempt(session.Id, ["60|0|1"], part.ToGradingOptions()).Execute())).InnerException);
    }

    [Theory]
    [InlineData(30, true)]
    [InlineData(90, false)]
    public async Task APracticeSessionResumesWithinTheHour(int minutesAgo, bool resumed)
    {
        using var app = new ZApp();
        var client = new PracticeClient(app);
        var first = await client.BeginPractice();
        var stored = app.Data.All<UserPracticeSession>().Single();
        // Created and updated times are both moved back, so the stored session looks minutesAgo
        // old by either timestamp. A 30-minute gap resumes it; a 90-minute gap starts a new one.
        stored.CreatedAt = stored.UpdatedAt = DateTime.UtcNow.AddMinutes(-minutesAgo);

        var again = await client.BeginPractice();

        Assert.Equal(resumed, again.Id == first.Id);
        // Whether or not the session resumes, it belongs to the same practice day.
        Assert.Equal(first.PracticeDay.Id, again.PracticeDay.Id);
    }

    /// <summary>A login brings the user's minutes today: their own attempts (not another user's) and the jam they host.</summary>
    [Fact]
    public async Task ALoginBringsTheMinutesPlayedAndJammedToday()
    {
        // A jam message dispatcher is registered so that CreateJamSession below can run.
        using var app = new ZApp(new ServiceCollection().AddSingleton<IJamMessageDispatcher, JamMessageDispatcher>());
        var client = new PracticeClient(app);
        var part = client.Store(await GradingTests.LoadScale(client));
        // This first attempt is made by the starting user, with notes 120 s apart. Signing up as
        // ada then switches the client's session, so every later request is ada's.
        await client.Grade(await client.BeginPractice(), part, part.ToGradingOptions(), [(60, 0m), (62, 120m)]);
        var ada = new SignUpArgs { Username = "ada", Password = "pw" };
        client.SetCurrentUserSession(await client.BeginRequest<AuthMutation>().SignUp(ada, null).Execute());
        var played = await client.Grade(await client.BeginPractice(), part, part.ToGradingOptions(), [(60, 0m), (62, 30m)]);
        // Ada hosts a jam, which has to show up as jammed minutes at login.
        await client.BeginRequest<JamMutation>().CreateJamSession("LnlSession", null, []).Execute();

        var stats = (await client.BeginRequest<AuthMutation>().Login(new LoginArgs { Username = "ada", Password = "pw" }, null).Execute()).User.Stats;

        // The login counts only ada's 30-second attempt, so the first user's two-minute attempt is
        // left out of MinutesPlayedToday.
        Assert.Equal(played.Attempt.Minutes, stats.MinutesPlayedToday);
        Assert.InRange(played.Attempt.Minutes, 0.1, 1);
        Assert.True(stats.MinutesJammedToday > 0);
    }
}
