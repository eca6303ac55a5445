using System;
using IZ.Client;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Clients
{
    /// <summary>
    /// The app on the player's device; its settings come from the given factory.
    /// </summary>
    public abstract class TuneClientApp : ZClientApp
    {
        protected TuneClientApp(string name, string domain, Func<IZContext, TuneClientAppSettings> appSettings, Func<IServiceProvider> services,
            ZEnvironment env = ZEnvironment.Development, Func<ZLogBuilder> logFactory = null, ZTarget? target = null)
            : base(name, domain, appSettings, services, env, logFactory, target)
        {
        }
    }

    public class TuneClientAppSettings : ZAppSettings
    {
        /// <summary>
        /// Where the client posts its GraphQL queries.
        /// </summary>
        public string GraphQlUrl { get; set; }
    }
}
