using IZ.Core.Auth;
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
}
