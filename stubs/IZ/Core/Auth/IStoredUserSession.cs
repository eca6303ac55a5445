// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: where a client keeps
// its current session, telling listeners when it changes.
namespace IZ.Core.Auth;

public interface IStoredUserSession
{
    /// <summary>The session, or null when signed out.</summary>
    IZSession StoredSession { get; set; }
    event EventHandler<IZSession> OnUserSessionChanged;
}
