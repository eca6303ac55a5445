using Melanchall.DryWetMidi.Core;

namespace Veldetro.Midi.Recording;

/// <summary>A MIDI input played into: its events, handed on in each frame's update.</summary>
public interface IRecordingInputDevice
{
    event EventHandler<MidiEvent> MidiEventForeground;
}
