/*
 * Loads one jam session for VirtualUser callers, matching the argument against either the session
 * Id or its Key, with full change tracking.
 */
using System.Linq;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Data.Indexing;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Jams;

public class JamQuery : ZQueryBase
{
    public JamQuery(IZContext context) : base(context) { }
        
    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<JamSession?> GetJamSession(string key)
    {
        return Result(nameof(GetJamSession), plan =>
        {
            IQueryable<JamSession> queryable = Context
                .QueryFor<JamSession>(null, DataModelTracking.Full)
                .Filter(s => s.Id == key || s.Key == key)
                .OrderByDescending(s => s.CreatedAt);

            // Ordering by newest CreatedAt first decides which match comes first when the argument
            // hits several sessions.
            return queryable.LoadRequiredDataModelAsync();
        }, key);
    }
}
