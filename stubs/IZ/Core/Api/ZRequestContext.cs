// Stand-in for the maker's IZ framework (IZ.Core.Api), which can't be had: the context a request
// runs in on the server side; it acts as the caller's identity against the caller's app.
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

    public ZRequestContext(IZContext caller)
    {
        App = caller.App;
        Log = caller.Log;
        CurrentIdentity = caller.CurrentIdentity;
        Services = caller.Services;
    }
}
