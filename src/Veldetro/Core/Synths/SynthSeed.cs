using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IZ.Core.Assets;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Json;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// The synthesizers the app ships with (the bundled "synths-public.json"): seeded into the
    /// store, and the fallback when a client can't find one.
    /// </summary>
    public class SynthSeed : DataSeed
    {
        /// <summary>
        /// The synthesizer each category plays with unless the user picks another.
        /// </summary>
        public static readonly Dictionary<InstrumentCategory, string> DefaultsForInstruments = new()
        {
            [InstrumentCategory.Piano] = "grand-piano",
        };

        private List<InstrumentSynthesizer> _synths;

        public List<InstrumentSynthesizer> Synths => _synths ??=
            ZJson.DeserializeObject<List<InstrumentSynthesizer>>(Encoding.UTF8.GetString(new BaseAssetProvider().GetResourceContents("synths-public.json") ?? "[]"u8.ToArray()))
            ?? new List<InstrumentSynthesizer>();

        public InstrumentSynthFile SynthesizerFileById(string id) =>
            Synths.SelectMany(s => s.Sections).Select(s => s.SynthFile).FirstOrDefault(f => f?.Id == id);

        /// <summary>
        /// The category's default, else the first synthesizer of the category, else the first of all.
        /// </summary>
        public InstrumentSynthesizer DefaultForInstrumentCategory(InstrumentCategory category) =>
            Synths.FirstOrDefault(s => DefaultsForInstruments.TryGetValue(category, out var id) && s.Id == id)
            ?? Synths.FirstOrDefault(s => s.Category == category)
            ?? Synths.FirstOrDefault();

        public override Task Seed(IZContext context)
        {
            Context = context;
            foreach (var synth in Synths)
            {
                if (context.Data.Find(typeof(InstrumentSynthesizer), synth.Id) == null) context.Data.Save(synth, DataState.Created);
            }
            ZContexts.Information(Log, "[SEED] {seed}: {count} synths", GetType().Name, Synths.Count);
            return Task.CompletedTask;
        }
    }
}
