using System.Collections.Generic;
using IZ.Core.Data;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// A sampled instrument: its sample files (sfz), each playing a range of keys. Public ones are
    /// listed by PublicOrder; a negative order takes it off the list.
    /// </summary>
    public class InstrumentSynthesizer : ModelId
    {
        public string Name { get; set; }
        public InstrumentCategory Category { get; set; }
        public short PublicOrder { get; set; }
        public List<InstrumentSynthSection> Sections { get; set; } = new();

        public string ItemId => Id;
    }

    /// <summary>
    /// The keys (MIDI notes, inclusive) one sample file plays.
    /// </summary>
    public class InstrumentSynthSection
    {
        public byte LowNote { get; set; }
        public byte HighNote { get; set; } = 127;
        public InstrumentSynthFile SynthFile { get; set; }
    }

    public class InstrumentSynthFile
    {
        public string Id { get; set; }
        /// <summary>
        /// Where the sample file is, relative to the app's address.
        /// </summary>
        public string Path { get; set; }
    }

    /// <summary>
    /// Where synthesizers are looked up.
    /// </summary>
    public interface IDefineSynths
    {
        InstrumentSynthFile SynthesizerFileById(string id);
        InstrumentSynthesizer DefaultForInstrumentCategory(InstrumentCategory category);
    }
}
