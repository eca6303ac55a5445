/*
 * Read-access guard: deleted items always throw, Shared or higher licenses pass, and anything
 * lower needs ownership by the current identity or Admin role.
 */
using IZ.Core.Auth;

namespace Veldetro.Core.Songs;

public static class LicenseExtensions
{
    public static void EnsureLicenseReadPermissions(this IAmLicensed licensed)
    {
        if (licensed.DeletedAt != null)
        {
            throw new UnauthorizedAccessException($"{licensed.GetType().Name} has been deleted");
        }

        if (licensed.License >= License.Shared)
        {
            return;
        }

        licensed.EnsureReadOwnership(licensed.Context.CurrentIdentity, ZUserRole.Admin);
    }
}
