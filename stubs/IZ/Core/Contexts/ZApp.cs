// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: the running app
// with its settings, services, storage folders and its model store (the in-process "server" data).
// The app is itself the root context, for work done on the app's behalf (such as seeding).
using System.Diagnostics;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Microsoft.Extensions.DependencyInjection;
using Serilog;

namespace IZ.Core.Contexts;

public interface IZAppSettings
{
    ApplicationStorage Storage { get; }
}

public class ZAppSettings : IZAppSettings
{
    public ApplicationStorage Storage { get; set; } = new();
}

public class ZApp : IZContext, IDisposable
{
    public ZApp App => this;
    public IZAppSettings Settings { get; protected set; }
    public ApplicationStorage Storage => Settings.Storage;
    public IServiceProvider Services { get; protected set; }
    public ZDataStore Data { get; } = new();
    public virtual ILogger Log => ZEnv.Log;
    public ZEnvironment Env { get; protected init; } = ZEnvironment.Development;
    /// <summary>The app's web address, which links and images are relative to.</summary>
    public string Url { get; protected init; }

    /// <summary>How long the app has run (a client stops it while paused).</summary>
    public Stopwatch Uptimer { get; } = Stopwatch.StartNew();

    public ZApp(IZAppSettings settings = null, IServiceProvider services = null)
    {
        Settings = settings ?? new ZAppSettings();
        Services = services ?? new ServiceCollection().BuildServiceProvider();
    }

    /// <summary>With the app's own services, which may take the app (as ZApp or IZContext).</summary>
    public ZApp(IServiceCollection services, IZAppSettings settings = null) : this(settings)
    {
        Services = services.AddSingleton(this).AddSingleton<IZContext>(this).BuildServiceProvider();
    }

    public virtual IServiceProvider CreateServices() => Services;

    /// <summary>Last say on an exception nobody caught: logged; true if it was dealt with.</summary>
    public virtual bool HandleZException(ZException e)
    {
        ZContexts.Error(e.Log, e, "[EX] unhandled {type}: {message}", e.GetType().Name, e.Message);
        return false;
    }

    public virtual void Dispose() => (Services as IDisposable)?.Dispose();
}
