using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores;

/// <summary>
/// A score to play, by id or by its sheet-music path; only a caller who may read it gets it.
/// </summary>
public class ScoreQuery : ZQueryBase
{
    public ScoreQuery(IZContext context) : base(context)
    {
    }

    public IZResult<Score> GetScore(string id) =>
        Result(nameof(GetScore), async set => Readable(await Context.LoadRequiredModelId<Score>(id)), id);

    /// <summary>
    /// The score at "artist/score" under sheet music that is not deleted.
    /// </summary>
    public IZResult<Score> GetSheetMusic(string artistSlug, string scoreSlug) =>
        Result(nameof(GetSheetMusic), async set => Readable(await Context
            .QueryFor<Score>(s => s.ArtistSlug == artistSlug && s.Slug == scoreSlug && s.DeletedAt == null)
            .LoadRequiredDataModelAsync()), artistSlug, scoreSlug);

    private Score Readable(Score score)
    {
        score.Context = Context;
        score.EnsureLicenseReadPermissions();
        score.AssignParents();
        return score;
    }
}
