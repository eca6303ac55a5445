// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: the running app
// with its settings, services, storage folders and its model store (the in-process "server" data).
// The app is itself the root context, for work done on the app's behalf (such as seeding).
using IZ.Core.Data;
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

    public virtual void Dispose() => (Services as IDisposable)?.Dispose();
}
