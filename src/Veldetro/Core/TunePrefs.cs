using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using IZ.Core.Contexts;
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

        public virtual void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
            ZContexts.Debug(Log, "[PREF] saved {count} to {path}", Values.Count, FilePath);
        }
    }
}
