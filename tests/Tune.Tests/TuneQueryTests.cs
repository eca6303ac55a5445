using System.Net;
using System.Net.Sockets;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using TuneServer;
using Veldetro.Client;
using Veldetro.Xml.MusicXml;
using Xunit;

namespace Tune.Tests;

public class TuneQueryTests
{
    /// <summary>Starts the stand-in server on a free loopback port, named in the address setting.</summary>
    private static TuneQueryServer StartServer(ZApp app)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Environment.SetEnvironmentVariable(TuneQueryServer.UrlSetting, $"http://127.0.0.1:{port}/graphql/");
        return new TuneQueryServer(app);
    }

    private static ITuneQuery Client() => new ServiceCollection()
        .AddTuneQueries(_ => new HttpConnection(() => new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable(TuneQueryServer.UrlSetting)) }))
        .BuildServiceProvider()
        .GetRequiredService<ITuneQuery>();

    [Fact]
    public async Task GetSongsReturnsTheNoteNameAndPitchTheServerHolds()
    {
        var ctx = new TestContext();
        var import = await ctx.ScoreFromMusicXmlFile(Path.Combine(AppContext.BaseDirectory, "Data", "etude.xml"));
        ctx.App.Data.Save(import.Score, DataState.Created);
        using var server = StartServer(ctx.App);

        var result = await Client().GetSongs.ExecuteAsync();

        Assert.Empty(result.Errors);
        Assert.Equal(NoteName.G, result.Data.Songs.NoteName);
        Assert.Equal(392.0, result.Data.Songs.Pitch, 2);
    }
}
