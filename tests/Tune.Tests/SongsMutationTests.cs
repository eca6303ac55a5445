/*
 * Uploads a MusicXML file through SongsMutation and checks the song and score it creates, who may
 * delete the score and who may read it. Each test builds its own ZApp with MusicXmlScoreProcessor
 * as the IScoreProcessor. UserClient sets the identity directly, so no login is needed to act as a
 * user.
 */
using IZ.Client.Queries;
using IZ.Client;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;
using Veldetro.Xml.MusicXml;
using Xunit;

namespace Tune.Tests;

public class SongsMutationTests
{
    /// <summary>A client signed in as a user.</summary>
    private class UserClient : ClientContext
    {
        /// <summary>
        /// The identity is set in the constructor, so every request this client begins runs as that
        /// id and role.
        /// </summary>
        public UserClient(ZApp app, string id, ZUserRole role = ZUserRole.Ika) : base(app) { UpdateUserIdentity(new TuneUser { Id = id, Role = role }); }
    }

    private static ZApp App() => new(new ServiceCollection().AddSingleton<IScoreProcessor, MusicXmlScoreProcessor>());

    /// <summary>
    /// With no options the upload takes the defaults; the first test expects License.Private from
    /// them.
    /// </summary>
    private static Task<SongImport> Upload(IZContext client, ScoreUploadArgs opts = null) =>
        client.BeginRequest<SongsMutation>().ScoreUpload(new FileUploadArg("host:/scores/little-tune.xml",
            File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Data", "simple-partwise.xml")), "application/xml"), opts).Execute();

    /// <summary>
    /// Reads through the given client, so its user's rights decide whether the scores come back or
    /// UnauthorizedAccessException is thrown.
    /// </summary>
    private static async Task<Score[]> ReadScores(IZContext reader, string songId) => await (await reader.LoadRequiredModelId<Song>(songId)).GetScores();

    [Fact]
    public async Task UploadsAMusicXmlScoreIntoASongThenDeletesIt()
    {
        using var app = App();
        var ann = new UserClient(app, "ann");

        var import = await Upload(ann);

        Assert.Equal(("Little Tune", "ann", License.Private), (import.Song.Title, import.Song.UserId, import.Score.License));
        Assert.Equal(import.Song.Id, import.Score.SongId);
        Assert.NotEmpty(import.Score.Parts.Single().PrimaryStaff.Measures);
        Assert.Equal([import.Score.Id], (await ReadScores(ann, import.Song.Id)).Select(s => s.Id));

        // A second user deleting the score fails with a GraphException wrapping
        // UnauthorizedAccessException, which leaves the score for the owner's delete below.
        Assert.IsType<UnauthorizedAccessException>((await Assert.ThrowsAsync<GraphException>(() => new UserClient(app, "bob").BeginRequest<SongsMutation>().ScoreDelete(import.Score.Id).Execute())).InnerException);
        var deleted = await ann.BeginRequest<SongsMutation>().ScoreDelete(import.Score.Id).Execute();

        // Deletion is expected to set DeletedAt, and the deleted score then drops out of the
        // song's scores.
        Assert.NotNull(deleted.DeletedAt);
        Assert.Empty(await ReadScores(ann, import.Song.Id));
    }

    [Theory]
    [InlineData(License.Private, ZUserRole.Ika, false)]
    [InlineData(License.Private, ZUserRole.Admin, true)]
    [InlineData(License.Shared, ZUserRole.Ika, true)]
    public async Task AnotherUserReadsAScoreOnlyUnderASharedLicenceOrAsAdmin(License license, ZUserRole role, bool readable)
    {
        // The rows cover a private score read by an Ika user (refused), by an Admin (allowed), and
        // a shared score read by an Ika user (allowed).
        using var app = App();
        var import = await Upload(new UserClient(app, "ann"), new ScoreUploadArgs { License = license });
        var bob = new UserClient(app, "bob", role);

        if (readable) Assert.Single(await ReadScores(bob, import.Song.Id));
        else await Assert.ThrowsAsync<UnauthorizedAccessException>(() => ReadScores(bob, import.Song.Id));
    }
}
