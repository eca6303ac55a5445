// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: a signed-in session of
// a user, which a client keeps to act as that user.
namespace IZ.Core.Auth;

public interface IZSession
{
    string Id { get; }
    IZUser IZUser { get; }
}
