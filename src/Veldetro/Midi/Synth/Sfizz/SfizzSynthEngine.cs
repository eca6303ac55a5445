/*
 * Wraps sfizz so that each sample file gets its own synth. A file that fails to load raises an
 * IOException.
 */
using System.IO;
using IZ.Core.Contexts;
using Veldetro.Core.Synths;
using SfizzSynth = global::Sfizz.SfizzSynth;

namespace Veldetro.Midi.Synth.Sfizz
{
    /// <summary>
    /// The sample engine: one sfizz synth a loaded sample file.
    /// </summary>
    public class SfizzSynthEngine : LogicBase
    {
        public SfizzSynthEngine(IZContext context) : base(context)
        {
        }

        public SfizzSynth Load(InstrumentSynthFile file)
        {
            var synth = new SfizzSynth();
            if (synth.LoadFile(file.Path)) return synth;
            // The failed synth is disposed here, since the caller never receives it.
            synth.Dispose();
            throw new IOException($"sfizz could not load {file.Id} ({file.Path})");
        }
    }
}
