// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: the identity of a
// client that has no session yet.
using IZ.Core.Contexts;

namespace IZ.Core.Auth;

public class ZVisitorIdentity : IZIdentity
{
    public static readonly ZVisitorIdentity Anonymous = new(null, null);

    public IZContext Context { get; }
    public string ClientId { get; }
    public ZUserRole Role => ZUserRole.Visitor;

    public ZVisitorIdentity(IZContext context, string clientId)
    {
        Context = context;
        ClientId = clientId;
    }
}
