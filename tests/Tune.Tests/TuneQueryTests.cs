using System.Net;
using System.Net.Sockets;
using IZ.Client;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Microsoft.Extensions.DependencyInjection;
using TuneServer;
using Lib.GraphQl;
using Veldetro.Client;
using Veldetro.Core.Clients;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Xml.MusicXml;
using Xunit;

namespace Tune.Tests;

public class TuneQueryTests
{
    /// <summary>An app whose GraphQL address is a free loopback port.</summary>
    private static ZApp App()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return new ZApp(new TuneClientAppSettings { GraphQlUrl = $"http://127.0.0.1:{port}/graphql/" });
    }

    /// <summary>The query client as the app registers it, posting to the app's address.</summary>
    private static ITuneQuery Client(ZApp app) => new ServiceCollection()
        .AddTuneQueries(_ => new UnityHttpConnection(new ClientContext(app)))
        .BuildServiceProvider()
        .GetRequiredService<ITuneQuery>();

    private static async Task<Score> Stored(ZApp app, string file, License license, string userId = null, DateTime? deletedAt = null)
    {
        var score = (await new TestContext().ScoreFromMusicXmlFile(Path.Combine(AppContext.BaseDirectory, "Data", file))).Score;
        (score.License, score.UserId, score.DeletedAt) = (license, userId, deletedAt);
        return app.Data.Save(score, DataState.Created);
    }

    /// <summary>Only what the store serves is in the answer: not another user's private score (scale.xml), nor
    /// a deleted one (chords.xml), both stored first.</summary>
    [Fact]
    public async Task GetSongsReturnsTheNoteNameAndPitchOfTheScoresTheStoreServes()
    {
        using var app = App();
        await Stored(app, "scale.xml", License.Private, "someone");
        await Stored(app, "chords.xml", License.Public, deletedAt: DateTime.UtcNow);
        await Stored(app, "etude.xml", License.Public);
        using var server = new TuneQueryServer(app);

        var result = await Client(app).GetSongs.ExecuteAsync();

        Assert.Empty(result.Errors);
        Assert.Equal(NoteName.G, result.Data.Songs.NoteName);
        Assert.Equal(392.0, result.Data.Songs.Pitch, 2);
    }
}
