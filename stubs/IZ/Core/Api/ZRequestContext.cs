// Stand-in for the maker's IZ framework (IZ.Core.Api), which can't be had: the context a request
// runs in on the server side; it acts as the caller's identity against the caller's app. A signed-in
// caller acts as the user the store holds under its id, as a server loads its user from its database.
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Serilog;

namespace IZ.Core.Api;

public class ZRequestContext : IZContext
{
    public ZApp App { get; }
    public ILogger Log { get; }
    public IZIdentity CurrentIdentity { get; }
    public IServiceProvider Services { get; }
    /// <summary>The context that began the request, which results are handed back to.</summary>
    public IZContext Caller { get; }

    public ZRequestContext(IZContext caller)
    {
        Caller = caller;
        App = caller.App;
        Log = caller.Log;
        var identity = caller.CurrentIdentity;
        CurrentIdentity = identity is IZUser { Id: { } id } ? App.Data.Find(identity.GetType(), id) as IZIdentity ?? identity : identity;
        Services = caller.Services;
    }
}
