// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: a user account as the
// client sees it.
namespace IZ.Core.Auth;

public interface IZUser
{
    string Id { get; }
    string Username { get; }
    string Email { get; }
    ZUserRole Role { get; }
}

public static class ZUsers
{
    /// <summary>A user without an account of their own: a visitor or a virtual user.</summary>
    public static bool IsVisitor(this IZUser user) => user.Role <= ZUserRole.Ika;
}
