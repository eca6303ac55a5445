/*
 * Adds a query option that also loads each score part's parent score.
 */
using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores;

public static class ScorePartQueries
{
    /// <summary>With the part's score.</summary>
    public static IZQueryable<ScorePart> FetchScorePartDefault(this IZQueryable<ScorePart> q) => q.Fetch(p => p.Score);
}
