// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: roles, lowest first.
// The client treats 99 and up as admin; IZRole names the roles it compares against.
namespace IZ.Core.Auth;

public enum ZUserRole
{
    /// <summary>No session at all.</summary>
    Visitor = 0,
    /// <summary>A virtual user: a session for this install without an account.</summary>
    Ika = 1,
    Guest = 2,
    Unconfirmed = 3,
    Admin = 99,
}

public static class IZRole
{
    /// <summary>Anyone with an account of their own.</summary>
    public const ZUserRole Player = ZUserRole.Guest;
    public const ZUserRole Owner = ZUserRole.Admin;
}
