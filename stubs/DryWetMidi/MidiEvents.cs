// Stand-in for Melanchall.DryWetMidi, which is not served here: the note events a MIDI input
// delivers, with their 7-bit note number and velocity.
namespace Melanchall.DryWetMidi.Common
{
    public readonly struct SevenBitNumber
    {
        private readonly byte _value;

        public SevenBitNumber(byte value)
        {
            if (value > 127) throw new ArgumentOutOfRangeException(nameof(value), value, "Over 127");
            _value = value;
        }

        public static explicit operator SevenBitNumber(int value) => new(checked((byte)value));
        public static implicit operator byte(SevenBitNumber number) => number._value;

        public override string ToString() => _value.ToString();
    }
}

namespace Melanchall.DryWetMidi.Core
{
    using Melanchall.DryWetMidi.Common;

    public abstract class MidiEvent { }

    public abstract class NoteEvent : MidiEvent
    {
        public SevenBitNumber NoteNumber { get; }
        public SevenBitNumber Velocity { get; }

        protected NoteEvent(SevenBitNumber noteNumber, SevenBitNumber velocity)
        {
            NoteNumber = noteNumber;
            Velocity = velocity;
        }
    }

    public class NoteOnEvent : NoteEvent
    {
        public NoteOnEvent(SevenBitNumber noteNumber, SevenBitNumber velocity) : base(noteNumber, velocity) { }
    }

    public class NoteOffEvent : NoteEvent
    {
        public NoteOffEvent(SevenBitNumber noteNumber, SevenBitNumber velocity) : base(noteNumber, velocity) { }
    }
}

// Imported by the play page, which takes nothing from it.
namespace Melanchall.DryWetMidi.Interaction { internal static class NamespaceMarker { } }
