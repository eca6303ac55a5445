using IZ.Core.Auth;
using IZ.Core.Contexts;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Core;

/// <summary>App-wide defaults.</summary>
public static class TuneEnv
{
    /// <summary>Quarter notes a minute when a score gives no tempo.</summary>
    public const ushort BpmDefault = 120;

    /// <summary>The user the identity is signed in as; anyone else is refused.</summary>
    public static TuneUser GetTuneUser(this IZIdentity identity) =>
        identity as TuneUser ?? throw new UnauthorizedAccessException("Not signed in as a user");

    /// <summary>The session the identity's user signed in with last.</summary>
    public static TuneSession GetTuneSession(this IZIdentity identity)
    {
        var user = identity.GetTuneUser();
        return user.Context?.QueryFor<TuneSession>(s => s.UserId == user.Id).AsEnumerable().MaxBy(s => s.Id, StringComparer.Ordinal)
               ?? throw new UnauthorizedAccessException("No session for " + user);
    }
}
