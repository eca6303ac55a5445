using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Sfizz;
using Veldetro.Core.Synths;
using Veldetro.Midi.Synth.Sfizz;

namespace Veldetro.Midi.Synth
{
    /// <summary>
    /// Loads an instrument's sample files onto the engine, one synth a section.
    /// </summary>
    public class SynthManager : LogicBase
    {
        private readonly SfizzSynthEngine _engine;

        public SynthManager(IZContext context, SfizzSynthEngine engine) : base(context)
        {
            _engine = engine;
        }

        /// <summary>
        /// Each section's file is taken as the synth definitions give it now (the section's own
        /// copy when they don't know it); sections without a file are skipped.
        /// </summary>
        public List<(InstrumentSynthSection Section, SfizzSynth Synth)> LoadSections(InstrumentSynthesizer synth)
        {
            var defs = Context.Services?.GetService(typeof(IDefineSynths)) as IDefineSynths;
            return synth.Sections.Where(s => s.SynthFile != null)
                .Select(s => (s, _engine.Load(defs?.SynthesizerFileById(s.SynthFile.Id) ?? s.SynthFile)))
                .ToList();
        }
    }
}
