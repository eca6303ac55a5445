// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: a user account; a
// context signed in as the user acts with the user as its identity.
namespace IZ.Core.Auth;

public interface IZUser : IZIdentity
{
    string Id { get; }
    string Username { get; }
    string Email { get; }

    IZUser IZIdentity.IZUser => this;
}

public static class ZUsers
{
    /// <summary>A user without an account of their own: a visitor or a virtual user.</summary>
    public static bool IsVisitor(this IZUser user) => user.Role <= ZUserRole.Ika;
}
