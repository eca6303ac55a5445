using IZ.Core.Auth;

namespace Veldetro.Core.Auth
{
    /// <summary>
    /// The client's session, kept in memory; listeners hear of each change.
    /// </summary>
    public class TuneStoredUserSession : IStoredUserSession
    {
        private IZSession _session;

        public event System.EventHandler<IZSession> OnUserSessionChanged;

        public IZSession StoredSession
        {
            get => _session;
            set
            {
                _session = value;
                OnUserSessionChanged?.Invoke(this, value);
            }
        }
    }
}
