// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: a signed-in session,
// which a client acts as.
namespace IZ.Core.Auth;

public interface IZSession : IZIdentity
{
    string Id { get; }
}
