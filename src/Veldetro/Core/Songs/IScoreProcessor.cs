using IZ.Core.Api;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Veldetro.Core.Songs;

/// <summary>The server's handling of the scores users bring: importing them into songs and deleting them.</summary>
public interface IScoreProcessor
{
    Task<SongImport> UploadScore(TuneUser user, IFileUpload file, ScoreUploadArgs opts);
    Task<Score> DeleteScore(TuneUser user, string scoreId);
    Task<SongImport> ProcessSourceId(TuneUser user, string sourceId);
}

public class ScoreUploadArgs
{
    public License License { get; set; } = License.Private;
}

/// <summary>The song made from an imported score, with what the import warned about.</summary>
public class SongImport
{
    public Song Song { get; set; }
    public Score Score { get; set; }
    public List<string> Warnings { get; set; } = new();
    public List<string> Errors { get; set; } = new();
}
