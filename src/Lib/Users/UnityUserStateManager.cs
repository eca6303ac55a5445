/*
 * Owns the per-user services of the Unity client, namely preferences, disk cache, permissions and
 * the synth definition cache, and starts the last two together. It also builds bridge options from
 * the current context, install and stored session. It uploads recent JSON log files from the
 * persistent data folder to the server one at a time.
 */
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using IZ.Core.Api;
using IZ.Core.Api.Results;
using IZ.Core.Auth;
using IZ.Core.Auth.Data;
using IZ.Core.Contexts;
using IZ.Core.Requests;
using IZ.Core.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Veldetro.Client.Config;
using Veldetro.Core;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Requests;
using Veldetro.Core.Sitemap;
using UnityEngine;
using Zenject;

namespace Lib.Users
{
    public class UnityUserStateManager : TuneUserStateManager
    {
        private readonly TuneUnity _tuneUnity;
        public readonly TuneUnityPrefs Prefs;
        public readonly TuneUnityClientCache Cache;
        public readonly SynthDefinitionCache SynthDefCache;
        public readonly PermissionManager Permissions;


        public TuneClientBridgeOptions GetBridgeOptions() => GetBridgeOptions<TuneBrowserWrapperOptions>();
        private T GetBridgeOptions<T>() where T : TuneClientBridgeOptions, new()
        {
            // Session is null when no IStoredUserSession service is registered.
            return new T()
            {
                Context = Context,
                Install = _tuneUnity.Install,
                Session = ZContexts.GetService<IStoredUserSession>(Context)?.StoredSession,
            };
        }

        public async UniTask Startup()
        {
            ZContexts.Debug(Log, "[USER] START");
            _tuneUnity.StartTaskTimer(GetType().Name);
            // Permissions and synth loading start concurrently; Startup completes when both
            // finish, and a failure in either propagates.
            await UniTask.WhenAll(
                Permissions.Startup(),
                SynthDefCache.Startup());
            _tuneUnity.StopTaskTimer(GetType().Name);
            ZContexts.Debug(Log, "[START] {component} done", GetType().Name);
        }

        public UnityUserStateManager(TuneUnity context, IZUser data) : base(context, data)
        {
            _tuneUnity = context;
            Prefs = context.GetRequiredService<TuneUnityPrefs>();
            Cache = context.GetRequiredService<TuneUnityClientCache>();
            Permissions = new PermissionManager(context);
            // Created after Prefs and Cache are assigned; the synth cache uses this manager's
            // Context and Cache.
            SynthDefCache = new SynthDefinitionCache(this);
        }

        private async UniTask SubmitLogFile(string path)
        {
            var fn = Path.GetFileName(path);
            var contents = await ZFile.ReadAllTextAsync(path);
            await ZContexts.BeginRequest<AuthMutation>(Context).SubmitLogFile(fn, TuneUnityApp.Singleton.ClientId, contents).Execute(null);
        }

        private List<string> GetLogFiles(TimeSpan maxAge)
        {
            // Candidates are .json files in the persistent data folder whose names start with
            // "log", both checks case-insensitive.
            var files = Directory.GetFiles(Application.persistentDataPath)
                .Where(f => Path.GetExtension(f).ToLowerInvariant() == ".json" &&
                    Path.GetFileName(f).ToLowerInvariant().StartsWith("log"))
                .ToList();
            var recent = files
                .Where(f => DateTime.UtcNow - File.GetLastWriteTimeUtc(f) < maxAge)
                .ToList();
            // When no file is newer than maxAge, the ages in days are logged and only the
            // name-sorted last file is sent. With no candidates at all, Last throws
            // InvalidOperationException out of SubmitLogFiles.
            if (!recent.Any())
            {
                ZContexts.Information(Log, "[LF] timestamps failed: {files}", files.Select(f => f + ": " + (DateTime.UtcNow - File.GetLastWriteTimeUtc(f)).TotalDays.ToString()));
                files.Sort();
                recent = new() { files.Last() };
            }
            return recent;
        }

        public async UniTask SubmitLogFiles(TimeSpan? maxAge = null)
        {
            // maxAge defaults to three days. Each upload failure is logged and skipped, and the
            // loop yields to the player loop between files.
            foreach (var file in GetLogFiles(maxAge ?? TimeSpan.FromDays(3)))
            {
                try
                {
                    await SubmitLogFile(file);
                }
                catch (Exception e)
                {
                    ZContexts.Warning(Context.Log, e, "[LF] Failed to submit log file {file}", file);
                }
                await UniTask.Yield();
            }
        }
    }
}
