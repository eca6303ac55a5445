// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: the access policies
// operations name in [ApiAuthorize], each admitting callers from a lowest role up.
namespace IZ.Core.Auth;

public enum ZPolicy
{
    VirtualUser,
    Admin,
}

public static class ZPolicies
{
    public static ZUserRole MinRole(this ZPolicy policy) => policy switch
    {
        ZPolicy.VirtualUser => ZUserRole.Ika,
        _ => ZUserRole.Admin,
    };

    public static bool Admits(this ZPolicy policy, IZIdentity identity) => (identity?.Role ?? ZUserRole.Visitor) >= policy.MinRole();
}
