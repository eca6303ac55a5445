using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Veldetro.Core.Auth;
using Veldetro.Core.Sitemap;

namespace Veldetro.Core
{
    /// <summary>
    /// The player's preferences on this device, read from and saved to a file in the app's data
    /// folder; a value set is kept only once saved.
    /// </summary>
    public class TunePrefs : LogicBase
    {
        private Dictionary<string, string> _values;

        private string FilePath => Path.Combine(Context.App.Storage.DataDir, "prefs.json");

        private Dictionary<string, string> Values => _values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        /// <summary>
        /// Where to go once the player has logged in, saved when a page asked for a login.
        /// </summary>
        public TuneDeepLink AfterLoginReturnTo
        {
            get => TuneDeepLink.FromPath(Context, Get(nameof(AfterLoginReturnTo)));
            set => Set(nameof(AfterLoginReturnTo), value?.ToDeepLinkUrl());
        }

        /// <summary>
        /// The signed-in session; null when signed out.
        /// </summary>
        public TuneSession Session => Context.GetService<IStoredUserSession>()?.StoredSession as TuneSession;

        public int SessionNumber
        {
            get => int.TryParse(Get(nameof(SessionNumber)), out var number) ? number : 0;
            set => Set(nameof(SessionNumber), value.ToString());
        }

        public TunePrefs(IZContext context) : base(context)
        {
        }

        protected virtual string Get(string key, string defaultValue = null) => Values.GetValueOrDefault(key) ?? defaultValue;

        /// <summary>
        /// Null removes the key.
        /// </summary>
        protected virtual void Set(string key, string val)
        {
            if (val == null) Values.Remove(key);
            else Values[key] = val;
        }

        /// <summary>
        /// Forgets the values read, so they are read again from the file.
        /// </summary>
        public virtual void ClearCache()
        {
            _values = null;
        }

        public virtual void OnLogout()
        {
        }

        public virtual Task Startup() => Task.CompletedTask;

        /// <summary>
        /// Stored as the number; read back by number or by name.
        /// </summary>
        protected void SetEnum(string key, int value) => Set(key, value.ToString());

        protected T GetEnum<T>(string key, T defaultValue) where T : struct, Enum =>
            Enum.TryParse<T>(Get(key), out var value) ? value : defaultValue;

        public virtual void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
            ZContexts.Debug(Log, "[PREF] saved {count} to {path}", Values.Count, FilePath);
        }
    }
}
