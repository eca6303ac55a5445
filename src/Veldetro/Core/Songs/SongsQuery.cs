using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using ZCore.Auth;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs;

public class SongsQuery : ZQueryBase
{
    public SongsQuery(IZContext context) : base(context)
    {
    }

    /// <summary>
    /// Shared or public scores of the songs that are not deleted, whose title holds the text (any
    /// case) and that have a part for the instrument.
    /// </summary>
    public IZResult<List<Score>> SearchScores(string text, InstrumentType instrument) =>
        Result(nameof(SearchScores), async set => (await Context.QueryFor<Song>(null, DataModelTracking.Full)
                .Fetch(s => s.Scores).Filter(s => s.DeletedAt == null).LoadDataModelsAsync())
            .SelectMany(s => s.Scores)
            .Where(s => s.DeletedAt == null && s.License >= License.Shared && s.Title.Contains(text, StringComparison.OrdinalIgnoreCase)
                        && s.Parts.Any(p => p.Instrument == instrument))
            .ToList(), text, instrument);

    /// <summary>
    /// The signed-in user's own scores that are not deleted.
    /// </summary>
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<List<Score>> MyScores() =>
        Result(nameof(MyScores), set => Context.QueryFor<Score>(null, DataModelTracking.Full)
            .Filter(s => s.DeletedAt == null && s.UserId == TuneEnv.GetTuneUser(Context.CurrentIdentity).Id)
            .LoadDataModelsAsync());
}
