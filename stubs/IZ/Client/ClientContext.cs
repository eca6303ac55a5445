// Stand-in for the maker's IZ framework (IZ.Client), which can't be had: the context of a client
// app, holding the identity its requests act as (a visitor until it signs in).
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Serilog;

namespace IZ.Client;

public class ClientContext : IZContext
{
    private IZIdentity _identity;

    public ZApp App { get; }
    public IServiceProvider Services { get; }
    public virtual ILogger Log => App.Log;
    public IZIdentity CurrentIdentity => _identity ??= GetVisitorIdentity();

    public ClientContext(ZApp app, IServiceProvider services = null)
    {
        App = app;
        Services = services ?? app.Services;
    }

    protected virtual ZVisitorIdentity GetVisitorIdentity() => new(this, null);

    protected virtual void UpdateUserIdentity(IZIdentity userIdentity) => _identity = userIdentity;
}
