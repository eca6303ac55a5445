/*
 * Stores user preferences as strings through BlazorBridge, with an in-memory cache in front of
 * reads. An event is raised when a write changes a value. Typed properties convert to and from
 * those strings, and the restore deep link is also kept parsed. Writes reach the bridge
 * immediately; Save asks the bridge to persist them.
 */
using IZ.Core.Contexts;
using Lib.Audio;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Veldetro.Core;
using Veldetro.Core.Sitemap;
using UnityEngine.Scripting;

namespace Lib.Users
{
    public class TuneUnityPrefs : TunePrefs
    {
        TuneDeepLink? _restoreLink = null;
        /// <summary>
        /// Holds the last read or written value per key, null included, so each key hits
        /// BlazorBridge.GetPref at most once until ClearCache.
        /// </summary>
        private readonly Dictionary<string, string?> _cache = new();

        /// <summary>
        /// Raised with the key's name after Set stores a value that differs from the one read
        /// beforehand.
        /// </summary>
        public event EventHandler<string> OnValueChanged;

        public string? CurrentInstrument
        {
            get => Get(nameof(CurrentInstrument));
            set => Set(nameof(CurrentInstrument), value);
        }
        public ushort AudioOutputBufferSize
        {
            get => AudioBuffer.ParseOutputBuffer(Get(nameof(AudioOutputBufferSize)));
            set => Set(nameof(AudioOutputBufferSize), value.ToString());
        }
        public ushort AudioInputBufferSize
        {
            get => AudioBuffer.ParseInputBuffer(Get(nameof(AudioInputBufferSize)));
            set => Set(nameof(AudioInputBufferSize), value.ToString());
        }
        public ushort AudioUpdatePeriod
        {
            get => AudioBuffer.ParseUpdatePeriod(Get(nameof(AudioUpdatePeriod)));
            set => Set(nameof(AudioUpdatePeriod), value.ToString());
        }
        public int SessionNumber
        {
            // Missing or unparsable values read as 0.
            get => int.TryParse(Get(nameof(SessionNumber)), out var number) ? number : 0;
            set => Set(nameof(SessionNumber), value.ToString());
        }
        public ushort SampleRate
        {
            get => AudioBuffer.ParseSampleRate(Get(nameof(SampleRate)));
            set => Set(nameof(SampleRate), value.ToString());
        }
        public string? CurrentSpeaker
        {
            get => Get(nameof(CurrentSpeaker));
            set => Set(nameof(CurrentSpeaker), value);
        }
        public string? CurrentMicrophone
        {
            get => Get(nameof(CurrentMicrophone));
            set => Set(nameof(CurrentMicrophone), value);
        }
        public string? CurrentWebCam
        {
            get => Get(nameof(CurrentWebCam));
            set => Set(nameof(CurrentWebCam), value);
        }
        public AudioPrefFlag AudioFlags
        {
            get => this.GetEnum(nameof(AudioFlags), AudioPrefFlag.LoopbackInstruments);
            set => SetEnum(nameof(AudioFlags), (int)value);
        }

        public TuneDeepLink? RestoreLink
        {
            // Parses the stored URL on first read and keeps the result; a null parse is retried on
            // each later read, since ??= assigns only when the field is null.
            get => _restoreLink ??= TuneDeepLink.FromPath(Context, Get(nameof(RestoreLink)));
            set
            {
                _restoreLink = value;
                Set(nameof(RestoreLink), value?.ToDeepLinkUrl());
            }
        }

        public TuneUnityPrefs(IZContext context) : base(context)
        {
        }

        public override void ClearCache()
        {
            _cache.Clear();
        }

        public override void OnLogout()
        {
            RestoreLink = null;
        }

        public override Task Startup()
        {
            return Task.CompletedTask;
        }

        public TuneDeepLink? SaveRestoreLink(string? path)
        {
            var link = TuneDeepLink.FromPath(Context, path);
            if (link?.Page is null)
            {
                ZContexts.Warning(Log, "[DL] attempted to save invalid restore {path}", path);
                return null;
            }
            // Auth pages are not stored as restore targets; null is returned without a warning.
            if (Equals(link.Category, TuneSiteCategory.Auth))
            {
                return null;
            }
            // Writes and saves only when the URL differs, so revisiting the same page causes no
            // bridge writes.
            if (RestoreLink?.ToDeepLinkUrl() != link.ToDeepLinkUrl())
            {
                ZContexts.Debug(Log, "[DL] SAVE {url}", link.ToDeepLinkUrl());
                RestoreLink = link;
                Save();
            }
            return link;
        }

        protected override string? Get(string key, string? defaultValue = null)
        {
            // A cached key returns its stored value even when that is null, so the default applies
            // only on the first read, which is then cached. With nothing stored, Get(k, "a")
            // followed by Get(k, "b") returns "a" both times.
            if (_cache.ContainsKey(key))
            {
                return _cache.GetValueOrDefault(key, defaultValue);
            }
            var value = _cache[key] = BlazorBridge.GetPref(key) ?? defaultValue;
            ZContexts.Debug(Log, "[PREF] read {key}={val}", key, value);
            return value;
        }

        protected override void Set(string key, string? val)
        {
            // Compared before writing; this may itself trigger the first bridge read for the key.
            var changed = val != Get(key);
            if (val?.Length > 900_000)
            {
                // The percentage is characters divided by 10,000, so a 950,000-character value
                // logs 95.
                ZContexts.Warning(Log, "[PREF] key {key} is {mb}% full (1mb max)!", key, (int)((float)val.Length / 10_000));
            }
            if (val is null)
            {
                BlazorBridge.DelPref(key);
            }
            else
            {
                BlazorBridge.SetPref(key, val);
            }
            _cache[key] = val;
            ZContexts.Debug(Log, "[PREF] set {key}={val}", key, val);
            if (changed)
            {
                OnValueChanged?.Invoke(this, key);
            }
        }

        public override void Save()
        {
            BlazorBridge.SavePrefs();
        }
    }
}
