using System;
using IZ.Client;
using IZ.Core.Contexts;

namespace Veldetro.Core.Clients
{
    /// <summary>
    /// The app on the player's device; its settings come from the given factory.
    /// </summary>
    public abstract class TuneClientApp : ZClientApp
    {
        protected TuneClientApp(string name, string domain, Func<IZContext, TuneClientAppSettings> appSettings, Func<IServiceProvider> services)
            : base(name, domain, appSettings, services)
        {
        }
    }

    public class TuneClientAppSettings : ZAppSettings
    {
    }
}
