namespace Veldetro.Core.Jams.Data;

/// <summary>The MIDI channel message a packet carries: the status byte without its channel.</summary>
public enum MidiCommand : byte
{
    NoteOff = 0x80,
    NoteOn = 0x90,
    ControlChange = 0xB0,
}
