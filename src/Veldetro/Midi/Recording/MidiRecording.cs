using IZ.Core.Contexts;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Recording;

namespace Veldetro.Midi.Recording;

/// <summary>
/// The notes of a MIDI input as they are played: a note-on presses a key while recording (a
/// note-on of velocity 0 releases it, as a note-off does, whether recording or not, so no key
/// stays held). Its clock is the app's time provider
/// (the system's when it has none), in seconds since recording (re)started.
/// </summary>
public class MidiRecording : LogicBase, IRecordingStream
{
    private readonly IRecordingInputDevice _device;
    private readonly TimeProvider _clock;
    private readonly long _created;
    private readonly Dictionary<short, PlayedNote> _pressed = new();
    private decimal _startedAt;

    public bool IsActive { get; private set; }
    public decimal RawTime => (decimal)_clock.GetElapsedTime(_created).TotalSeconds;
    public decimal CurrentTime => (RawTime - _startedAt) * TempoMultiplier + OffsetTime;
    public decimal OffsetTime { get; set; }
    public decimal TempoMultiplier { get; set; } = 1;
    public IEnumerable<PlayedNote> PressedNotes => _pressed.Values;
    public event EventHandler<PlayedNote> OnNotePressed;
    public event EventHandler<PlayedNote> OnNoteReleased;

    public MidiRecording(IZContext context, IRecordingInputDevice device) : base(context)
    {
        _device = device;
        _clock = context?.Services?.GetService(typeof(TimeProvider)) as TimeProvider ?? TimeProvider.System;
        _created = _clock.GetTimestamp();
        if (_device != null) _device.MidiEventForeground += OnMidiEvent;
    }

    public void StartRecording(bool reset)
    {
        if (reset) _startedAt = RawTime;
        IsActive = true;
    }

    public void StopRecording() => IsActive = false;

    private void OnMidiEvent(object sender, MidiEvent midiEvent)
    {
        if (midiEvent is not NoteEvent noteEvent) return;
        var semitone = (short)(byte)noteEvent.NoteNumber;
        if (noteEvent is NoteOnEvent && noteEvent.Velocity > 0)
        {
            if (!IsActive) return;
            var note = new PlayedNote(Context, semitone, CurrentTime);
            _pressed[semitone] = note;
            OnNotePressed?.Invoke(this, note);
        }
        else if (_pressed.Remove(semitone, out var released))
        {
            released.TimeEnd = CurrentTime;
            OnNoteReleased?.Invoke(this, released);
        }
    }

    public override void Dispose()
    {
        if (_device != null) _device.MidiEventForeground -= OnMidiEvent;
        StopRecording();
        base.Dispose();
    }
}
