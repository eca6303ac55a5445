/*
 * Two option types that add nothing to TuneClientBridgeOptions.
 */
using Veldetro.Core.Clients;

namespace Veldetro.Client.Config
{
    public class TuneBrowserWrapperOptions : TuneClientBridgeOptions
    {
    }

    public class TuneWebGlOptions : TuneClientBridgeOptions
    {
    }
}
