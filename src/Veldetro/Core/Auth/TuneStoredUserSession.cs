using System.IO;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Json;

namespace Veldetro.Core.Auth
{
    /// <summary>
    /// The client's session, kept on the device in session.json in the app's data folder (read on first use);
    /// listeners hear of each change.
    /// </summary>
    public class TuneStoredUserSession : IStoredUserSession
    {
        private readonly string _file;
        private IZSession _session;
        private bool _read;

        public TuneStoredUserSession(IZAppSettings settings)
        {
            _file = Path.Combine(settings.Storage.DataDir, "session.json");
        }

        public event System.EventHandler<IZSession> OnUserSessionChanged;

        public IZSession StoredSession
        {
            get
            {
                if (!_read && File.Exists(_file)) _session = ZJson.DeserializeObject<TuneSession>(File.ReadAllText(_file));
                _read = true;
                return _session;
            }
            set
            {
                _session = value;
                _read = true;
                if (value == null) File.Delete(_file);
                else File.WriteAllText(_file, ZJson.SerializeObject(value));
                OnUserSessionChanged?.Invoke(this, value);
            }
        }
    }
}
