// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: data that belongs to a
// user, and the check that the caller may read it: the owner (an identity with the owner's id)
// or a caller of at least the given role.
using IZ.Core.Data;

namespace IZ.Core.Auth;

public interface IZOwned
{
    string UserId { get; }
}

public static class ZOwnership
{
    public static void EnsureReadOwnership(this IZOwned owned, IZIdentity identity, ZUserRole orRole)
    {
        if (identity is IHaveId<string> user && user.Id != null && user.Id == owned.UserId) return;
        if ((identity?.Role ?? ZUserRole.Visitor) >= orRole) return;
        throw new UnauthorizedAccessException($"{owned.GetType().Name} belongs to another user");
    }
}
