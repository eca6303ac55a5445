/*
 * Keeps the list of public instrument synthesizers for synth lookups. The list is loaded first
 * from the user's client cache or a bundled JSON resource and then refreshed from the server.
 * Startup decides whether that fetch runs in the background or is awaited. Lookups fall back on
 * the SynthSeed definitions when the list lacks an entry, and each completed fetch is written back
 * into the client cache.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Json;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;
using UnityEngine;
using UnityEngine.Scripting;

namespace Lib.Users
{
    public class SynthDefinitionCache : LogicBase, IDefineSynths
    {
        private readonly UnityUserStateManager _userManager;

        public List<InstrumentSynthesizer> PublicSynthesizers { get; private set; } = new();
        private bool _synthsLoaded = false;
        public UniTask WaitUntilSynthsLoaded()
        {
            // Polls the flag on UniTask's player loop until a cached or fetched list is in place.
            return UniTask.WaitUntil(() => _synthsLoaded);
        }
        private async UniTask LoadPublicSynths()
        {
            PublicSynthesizers = await ZContexts.BeginRequest<SynthQuery>(Context).GetSynths().Execute("Seed");
            // Set only after the await completes; a failed request throws before the flag or the
            // client cache change.
            _synthsLoaded = true;
            _userManager.Cache.PublicSynths = PublicSynthesizers;
        }

        public InstrumentSynthFile? SynthesizerFileById(string id)
        {
            // Before any list is loaded, callers get null without consulting the seed.
            if (!_synthsLoaded)
            {
                return null;
            }
            // Flattens every synthesizer's sections to their synth files and takes the first with
            // a matching id, skipping sections with no file.
            var file = PublicSynthesizers
                .SelectMany(s => s.Sections)
                .Select(s => s.SynthFile)
                .Where(s => s is not null)
                .FirstOrDefault(s => s.Id == id);
            if (file is null)
            {
                file = TuneLib.Find<SynthSeed>().SynthesizerFileById(id);
                if (file is not null)
                {
                    ZContexts.Warning(Log, "[SYNTH] could not find {id}; fell back on seed ({public})", id, PublicSynthesizers.SelectMany(s => s.Sections).Select(s => s.SynthFile?.Id));
                }
                else
                {
                    ZContexts.Error(Log, "[SYNTH] could not find {id} in cache or seed", id);
                }
            }
            return file;
        }

        public InstrumentSynthesizer DefaultForInstrumentCategory(InstrumentCategory category)
        {
            if (SynthSeed.DefaultsForInstruments.TryGetValue(category, out var defaultSynthId))
            {
                var defaultSynth = PublicSynthesizers.FirstOrDefault(s => s.Id == defaultSynthId);
                if (defaultSynth is not null)
                {
                    return defaultSynth;
                }
            }
            return TuneLib.Find<SynthSeed>().DefaultForInstrumentCategory(category);
        }

        /// <summary>
        /// Returns true only when a non-empty list came from the client cache or the bundled
        /// resource. Any exception, such as a missing resource, yields false.
        /// </summary>
        private bool LoadCachedSynths()
        {
            try
            {
                PublicSynthesizers = _userManager.Cache.PublicSynths ?? new();
                if (!PublicSynthesizers.Any())
                {
                    var json = Resources.Load<TextAsset>("synths-public.json").text.Trim();
                    PublicSynthesizers = ZJson.DeserializeObject<List<InstrumentSynthesizer>>(Context, json) ?? new();
                }
                _synthsLoaded = PublicSynthesizers.Any();
                return _synthsLoaded;
            }
            catch
            {
                return false;
            }
        }

        public async UniTask Startup()
        {
            // With a usable local list, the server refresh runs unawaited and replaces the list
            // when done; otherwise Startup waits for the fetch and times it.
            if (LoadCachedSynths())
            {
                LoadPublicSynths().Forget();
            }
            else
            {
                TuneUnity.Singleton.StartTaskTimer(GetType().Name, nameof(LoadPublicSynths));
                await LoadPublicSynths();
                TuneUnity.Singleton.StopTaskTimer(GetType().Name, nameof(LoadPublicSynths));
            }
        }

        public SynthDefinitionCache(UnityUserStateManager userManager) : base(userManager.Context)
        {
            _userManager = userManager;
        }
    }
}
