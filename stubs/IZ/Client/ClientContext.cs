// Stand-in for the maker's IZ framework (IZ.Client), which can't be had: the context of a client
// app, holding the identity its requests act as (a visitor until it signs in) and the session it
// keeps for that.
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using Serilog;

namespace IZ.Client;

public class ClientContext : IZContext
{
    private IZIdentity _identity;
    private readonly IServiceProvider _services;
    protected readonly string _uuid = Guid.NewGuid().ToString("N")[..8];

    public ZApp App { get; }
    public ClientContext Context => this;
    public virtual IServiceProvider ServiceProvider => _services;
    public IServiceProvider Services => ServiceProvider;
    public virtual ILogger Log => App.Log;
    public IZIdentity CurrentIdentity => _identity ??= GetVisitorIdentity();
    public virtual IZUser CurrentUser => CurrentIdentity?.IZUser;
    public Installation Install { get; protected set; }
    public IZAnalytics Analytics => Services?.GetService<IZAnalytics>();
    private IStoredUserSession SessionStore => Services?.GetService<IStoredUserSession>();

    public ClientContext(ZApp app, IServiceProvider services = null)
    {
        App = app;
        _services = services ?? app.Services;
    }

    protected virtual ZVisitorIdentity GetVisitorIdentity() => new(this, null);

    protected virtual void UpdateUserIdentity(IZIdentity userIdentity) => _identity = userIdentity;

    /// <summary>Keeps the session and acts as its user from now on.</summary>
    public void SetCurrentUserSession(IZSession session)
    {
        if (SessionStore != null) SessionStore.StoredSession = session;
        UpdateUserIdentity(session?.IZUser ?? (IZIdentity)GetVisitorIdentity());
    }

    /// <summary>Acts as the kept session's user (with refresh, as the app's store holds the session
    /// now), or as a visitor when none is kept.</summary>
    public ZTask RestoreSession(bool refresh)
    {
        var session = SessionStore?.StoredSession;
        if (refresh && session != null) session = App.Data.Find(session.GetType(), session.Id) as IZSession ?? session;
        ZContexts.Information(Log, "[AUTH] restore session {session} (refresh: {refresh})", session?.Id, refresh);
        UpdateUserIdentity(session?.IZUser ?? (IZIdentity)GetVisitorIdentity());
        return ZTask.CompletedTask;
    }

    /// <summary>Forgets the kept session; the identity changes when the session is restored.</summary>
    public virtual ZTask Logout()
    {
        ZContexts.Information(Log, "[AUTH] logout {session}", SessionStore?.StoredSession?.Id);
        if (SessionStore != null) SessionStore.StoredSession = null;
        return ZTask.CompletedTask;
    }
}
