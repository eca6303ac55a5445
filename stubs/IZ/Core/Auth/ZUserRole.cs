// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: roles, lowest first.
namespace IZ.Core.Auth;

public enum ZUserRole
{
    /// <summary>No session at all.</summary>
    Visitor,
    /// <summary>A virtual user: a session for this install without an account.</summary>
    Ika,
    Guest,
    Unconfirmed,
    Admin,
}
