// Stand-in for the maker's IZ framework (IZ.Client), which can't be had: an app that runs on the
// user's device. Its settings are built once the app exists; its services are asked for on each
// use, as the client may bind them after the app is made. A log builder, when given, makes the
// process-wide logger.
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Serilog;

namespace IZ.Client;

public abstract class ZClientApp : ZApp
{
    public string Name { get; }
    public string Domain { get; }
    public ZTarget Target { get; }
    /// <summary>This install's id, which its sessions and uploads are told apart by.</summary>
    public string ClientId { get; protected set; }

    protected ZClientApp(string name, string domain, Func<IZContext, IZAppSettings> settings, Func<IServiceProvider> services,
        ZEnvironment env = ZEnvironment.Development, Func<ZLogBuilder> logFactory = null, ZTarget? target = null)
        : base(null, new LateServices(services))
    {
        Name = name;
        Domain = domain;
        Env = env;
        Url = "https://" + domain;
        Target = target ?? ZTarget.PublicApp;
        if (logFactory != null) Serilog.Log.Logger = logFactory().Build();
        Settings = settings(this);
    }

    private class LateServices(Func<IServiceProvider> services) : IServiceProvider
    {
        public object GetService(Type serviceType) => services()?.GetService(serviceType);
    }
}
