/*
 * Three score mutations, each limited to the VirtualUser policy. Each resolves IScoreProcessor
 * from the context on every call, converts the current identity to a tune user, forwards the
 * arguments, and also passes them to Result.
 */
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using ZCore.Auth;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs;

public class SongsMutation : ZMutationBase
{
    public SongsMutation(IZContext context) : base(context)
    {
    }

    /// <summary>
    /// A null file or null opts is passed to UploadScore unchanged.
    /// </summary>
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<SongImport> ScoreUpload(IFileUpload file = null, ScoreUploadArgs opts = null) =>
        Result(nameof(ScoreUpload), async set => await Context.GetRequiredService<IScoreProcessor>()
            .UploadScore(TuneEnv.GetTuneUser(Context.CurrentIdentity), file, opts), file, opts);

    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<Score> ScoreDelete(string scoreId) =>
        Result(nameof(ScoreDelete), async set => await Context.GetRequiredService<IScoreProcessor>()
            .DeleteScore(TuneEnv.GetTuneUser(Context.CurrentIdentity), scoreId), scoreId);

    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<SongImport> ScoreImport(string sourceId) => Result(nameof(ScoreImport), async set => await Context.GetRequiredService<IScoreProcessor>()
        .ProcessSourceId(TuneEnv.GetTuneUser(Context.CurrentIdentity), sourceId), sourceId);
}
