/*
 * Checks that what a client's app stores in store.json, under a per-test temporary folder, is read
 * back by the next client. Each Start creates a client over the same folder, seeds synths and
 * opens the store, so a later Start reads what an earlier one saved. The tests cover the signed-in
 * session, synth order changes by role, an uploaded score's parts and a graded attempt's minutes
 * played. Dispose removes the folder.
 */
using IZ.Client.Queries;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;
using Xunit;

namespace Tune.Tests;

public class ServerStoreTests : IDisposable
{
    /// <summary>
    /// A new GUID per test instance keeps each test's store apart from the others.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "tune-tests", Guid.NewGuid().ToString());

    /// <summary>A client of an app whose store is kept in the folder, as the host's start opens it.</summary>
    private TestClient Start()
    {
        var client = TestClient.Create(_dir);
        new SynthSeed().Seed(client.App);
        client.App.Data.Open(Path.Combine(client.App.Storage.DataDir, "store.json"), client.App);
        return client;
    }

    /// <summary>
    /// The recursive delete removes store.json and anything else the clients wrote under the
    /// folder.
    /// </summary>
    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public async Task AUserStaysSignedInAcrossARestartAndLogsInAgain()
    {
        await Start().Signup(new SignUpArgs { Username = "ada", Email = "ada@example.com", Password = "engine" });

        var again = Start();
        // Startup with a fresh Installation restores the user from the stored session without a
        // login call.
        await again.Startup(new Installation());
        Assert.Equal("ada", again.CurrentUser.Username);
        await again.Logout();
        Assert.Null(again.CurrentUser);
        await again.Login(new LoginArgs { Username = "ada", Password = "engine" });
        // A client started after the login reads back the session that the login stored.
        Assert.Equal("ada", Start().GetRequiredService<IStoredUserSession>().StoredSession.IZUser.Username);
    }

    [Fact]
    public async Task ARefusedSynthDeleteLeavesTheStoredSynthAndAnAdminsPromotionIsKept()
    {
        var client = Start();
        await client.Signup(new SignUpArgs { Username = "bob", Email = "bob@example.com", Password = "keys" });
        var listed = (await client.BeginRequest<SynthQuery>().GetSynths().Execute()).Single();
        listed.PublicOrder = -1;

        // A freshly signed-up user's order change is refused with an UnauthorizedAccessException
        // inside a GraphException, and the one synth is still listed afterwards.
        var refused = await Assert.ThrowsAsync<GraphException>(() => client.BeginRequest<SynthMutation>().SetSynthOrder(listed.Id, -1).Execute());
        Assert.IsType<UnauthorizedAccessException>(refused.InnerException);
        Assert.Single(await client.BeginRequest<SynthQuery>().GetSynths().Execute());

        // The stored user is promoted to Admin in place, so the same client's next SetSynthOrder
        // goes through, and a new Start then reads order 3.
        client.App.Data.All<Veldetro.Core.Users.TuneUser>().Single().Role = ZUserRole.Admin;
        await client.BeginRequest<SynthMutation>().SetSynthOrder(listed.Id, 3).Execute();
        Assert.Equal(3, (await Start().BeginRequest<SynthQuery>().GetSynths().Execute()).Single().PublicOrder);
    }

    [Fact]
    public async Task AnUploadedScoreKeepsItsPartsAcrossARestart()
    {
        var client = Start();
        await client.Signup(new SignUpArgs { Username = "cy", Email = "cy@example.com", Password = "staves" });
        var part = (await client.BeginRequest<SongsMutation>().ScoreUpload(new FileUploadArg("scale.xml",
            File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Data", "scale.xml")), "application/xml")).Execute()).Score.Parts.Single();

        var again = Start();
        await again.Startup(new Installation());
        var kept = (await again.BeginRequest<SongsQuery>().MyScores().Execute()).Single().Parts.Single();
        Assert.Equal((part.PlayableId, part.Instrument, part.BeatDuration), (kept.PlayableId, kept.Instrument, kept.BeatDuration));
    }

    [Fact]
    public async Task AStoredAttemptCountsInTodaysMinutesAfterARestart()
    {
        var client = Start();
        await client.Signup(new SignUpArgs { Username = "di", Email = "di@example.com", Password = "scales" });
        var part = await GradingTests.LoadScale(client);
        client.App.Data.Save(part.Score, DataState.Created);
        client.App.Data.Save(part, DataState.Created);
        var practice = await client.BeginRequest<GradeMutations>().PracticeSessionBegin(InstrumentType.Piano).Execute();
        var session = await client.BeginRequest<GradeMutations>().GradeScoreBegin(practice.Id, part.ScoreId, part.Id).Execute();
        // Two notes are packed as semitone|start|end and graded against the first chunk of the
        // first segment.
        await client.BeginRequest<GradeMutations>().GradeScoreAttempt(session.Id, ["60|0|1", "62|1|2"], GradingOptions.ForPlayable(part.Segments[0].Chunks[0])).Execute();

        var again = Start();
        // This client logs in afresh rather than calling Startup, and its stats still include the
        // minutes from the stored attempt.
        await again.Login(new LoginArgs { Username = "di", Password = "scales" });
        Assert.True(((Veldetro.Core.Users.TuneUser)again.CurrentUser).Stats.MinutesPlayedToday > 0);
    }
}
