// Stand-in for the maker's IZ framework (IZ.Client), which can't be had: the context of a client
// app, holding the identity its requests act as (a visitor until it signs in) and the session it
// keeps for that. It starts by running its startup tasks together, then its ready tasks together.
using System.Diagnostics;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using Serilog;

namespace IZ.Client;

public class ClientContext : IZRootContext, IServiceScopeFactory, IDisposable
{
    private readonly Dictionary<string, Stopwatch> _timers = new();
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
    public bool IsLoggedIn() => !(CurrentUser?.IsVisitor() ?? true);
    public string CurrentUserId() => CurrentUser?.Id;
    public IZAnalytics Analytics => Services?.GetService<IZAnalytics>();
    private IStoredUserSession SessionStore => Services?.GetService<IStoredUserSession>();

    public bool IsStarted { get; private set; }
    public bool IsShutDown { get; private set; }
    public virtual bool IsRunning => !IsShutDown;

    protected virtual List<ZTask> GetStartupTasks() => new();
    protected virtual List<ZTask> GetReadyTasks() => new();

    /// <summary>Keeps the install, restores the kept session as the server now holds it, then runs the startup
    /// tasks and after them the ready tasks; the client is started once all are done.</summary>
    public async ZTask Startup(Installation install)
    {
        Install = install;
        await RestoreSession(true);
        await Task.WhenAll(GetStartupTasks().Select(t => t.AsTask()));
        await Task.WhenAll(GetReadyTasks().Select(t => t.AsTask()));
        IsStarted = true;
        ZContexts.Information(Log, "[START] client started");
    }

    public ZTask AwaitStart() => IsStarted ? ZTask.CompletedTask : ZTask.WaitUntil(() => IsStarted);

    public void StartTaskTimer(string component, string task = null) => _timers[component + "." + task] = Stopwatch.StartNew();

    public void StopTaskTimer(string component, string task = null, Exception error = null)
    {
        if (!_timers.Remove(component + "." + task, out var sw)) return;
        if (error != null) ZContexts.Warning(Log, "[START] {component} {task} failed after {ms}ms: {error}", component, task, sw.ElapsedMilliseconds, error.Message);
        else ZContexts.Debug(Log, "[START] {component} {task} took {ms}ms", component, task, sw.ElapsedMilliseconds);
    }

    /// <summary>A scope over the same services: a client has no scoped services of its own.</summary>
    public IServiceScope CreateScope() => new Scope(ServiceProvider);

    private sealed class Scope(IServiceProvider services) : IServiceScope
    {
        public IServiceProvider ServiceProvider => services;
        public void Dispose() { }
    }

    public virtual void Dispose() => IsShutDown = true;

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
    /// now, which is kept in its place), or as a visitor when none is kept.</summary>
    public ZTask RestoreSession(bool refresh)
    {
        var session = SessionStore?.StoredSession;
        if (refresh && session != null && App.Data.Find(session.GetType(), session.Id) is IZSession stored)
            SessionStore.StoredSession = session = ZCopy.Of(stored, this);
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
