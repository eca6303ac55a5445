/*
 * Returns the signed-in user's stored skill records for the given scores on one instrument. It
 * loads the one skill set filtered by that user and instrument, then keeps only playables whose
 * score id is in the list.
 */
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Skills;

public class SkillQuery : ZQueryBase
{
    public SkillQuery(IZContext context) : base(context) { }

    /// <summary>The signed-in user's skills on the instrument at the playables of the scores.</summary>
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<UserSkillSong[]> GetSkillScores(List<string> scoreIds, InstrumentType instrument) =>
        Result(nameof(GetSkillScores), async plan =>
        {
            var user = TuneEnv.GetTuneUser(Context.CurrentIdentity);
            var skills = await Context.QueryFor<UserSkillSet>().Filter(s => s.UserId == user.Id && s.Instrument == instrument).LoadDataModelAsync();
            // A user with no skill set yet for the instrument gets an empty array, not null.
            return skills?.Songs.Where(s => scoreIds.Contains(s.ScoreId)).ToArray() ?? [];
        }, scoreIds, instrument);
}
