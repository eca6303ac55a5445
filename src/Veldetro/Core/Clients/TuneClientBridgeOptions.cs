using IZ.Core.Auth;
using IZ.Core.Contexts;

namespace Veldetro.Core.Clients
{
    /// <summary>
    /// What the client tells the page that hosts it: the install and the signed-in session.
    /// </summary>
    public class TuneClientBridgeOptions
    {
        public IZContext Context { get; set; }
        public Installation Install { get; set; }
        public IZSession Session { get; set; }
    }
}
