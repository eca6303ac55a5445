/*
 * Each section of an instrument's keyboard gets its own sfizz synth, loaded by the SynthManager.
 * CreateSynth is the only way to build one and completes at once. PressNote and ReleaseNote send a
 * note to the first section whose inclusive LowNote..HighNote range holds it, and Dispose frees
 * each section's synth.
 */
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Sfizz;
using Veldetro.Core.Synths;
using Veldetro.Midi.Synth;

namespace Audio.Synths
{
    /// <summary>
    /// An instrument's sound: a note sounds on the section whose keys hold it.
    /// </summary>
    public class Synthesizer : LogicBase
    {
        private readonly List<(InstrumentSynthSection Section, SfizzSynth Synth)> _sections;

        public string Name { get; }
        public InstrumentSynthesizer Instrument { get; }

        private Synthesizer(IZContext context, string name, InstrumentSynthesizer instrument,
            List<(InstrumentSynthSection, SfizzSynth)> sections) : base(context)
        {
            Name = name;
            Instrument = instrument;
            _sections = sections;
        }

        public static UniTask<Synthesizer> CreateSynth(IZContext context, string name, InstrumentSynthesizer instrument)
        {
            var sections = context.GetRequiredService<SynthManager>().LoadSections(instrument);
            ZContexts.Debug(context.Log, "[SYNTH] {name} = {instrument} ({count} sections)", name, instrument.Id, sections.Count);
            return UniTask.FromResult(new Synthesizer(context, name, instrument, sections));
        }

        /// <summary>
        /// When no section matches, FirstOrDefault gives a default tuple whose Synth is null, so
        /// the callers' ?. drop the note; with overlapping ranges the earlier section wins.
        /// </summary>
        private SfizzSynth SynthFor(int note) =>
            _sections.FirstOrDefault(s => note >= s.Section.LowNote && note <= s.Section.HighNote).Synth;

        /// <summary>
        /// The channel argument is not passed on: notes always go out on channel 0, and a release
        /// is sent with velocity 0.
        /// </summary>
        public void PressNote(int note, int channel, int velocity) => SynthFor(note)?.SendNoteOn(0, note, velocity);

        public void ReleaseNote(int note, int channel) => SynthFor(note)?.SendNoteOff(0, note, 0);

        public override void Dispose()
        {
            foreach (var (_, synth) in _sections) synth.Dispose();
            _sections.Clear();
            base.Dispose();
        }
    }
}
