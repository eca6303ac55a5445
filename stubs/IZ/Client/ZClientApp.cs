// Stand-in for the maker's IZ framework (IZ.Client), which can't be had: an app that runs on the
// user's device. Its settings are built once the app exists; its services are asked for on each
// use, as the client may bind them after the app is made.
using IZ.Core.Contexts;

namespace IZ.Client;

public abstract class ZClientApp : ZApp
{
    public string Name { get; }
    public string Domain { get; }

    protected ZClientApp(string name, string domain, Func<IZContext, IZAppSettings> settings, Func<IServiceProvider> services)
        : base(null, new LateServices(services))
    {
        Name = name;
        Domain = domain;
        Settings = settings(this);
    }

    private class LateServices(Func<IServiceProvider> services) : IServiceProvider
    {
        public object GetService(Type serviceType) => services()?.GetService(serviceType);
    }
}
