/*
 * Asks the user to play a note on a connected MIDI instrument and makes that instrument current.
 * Devices are tracked by instrument id: each gets a MIDI listener when it becomes ready, including
 * ones already connected at construction, and loses it on disconnect. SelectInstrument shows
 * either the prompt or a "missing" view, then waits until a note-on arrives from any tracked
 * device or the controller is hidden. On a hide it returns null; otherwise it sets the device as
 * current and returns its MIDI input device.
 */
using System.Collections.Generic;
using Audio.Instruments;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Melanchall.DryWetMidi.Core;
using Veldetro.Midi.Recording;
using UnityEngine.UIElements;

namespace Pages.Play.Prompts;

public class SelectInstrumentController : TuneUiController
{
    private InstrumentDevice _selectedDevice;
    private readonly VisualElement _prompt;
    private readonly VisualElement _missing;
    private bool _cancelled;
    private readonly Dictionary<string,InstrumentDevice> _devices = new ();
    private List<InstrumentDevice> _validInstruments = new ();

    public SelectInstrumentController(IZContext context, VisualElement root) : base(context, root)
    {
        _prompt = this.Q<VisualElement>("prompt");
        _missing = this.Q<VisualElement>("missing");

        // track existing
        foreach (var instrument in Tune.AudioVideo.Instruments.ConnectedMidiDevices)
        {
            OnInstrumentReady(instrument);
        }

        // watch on connection changes
        Tune.AudioVideo.Instruments.OnDeviceReady.AddListener(OnInstrumentReady);
        Tune.AudioVideo.Instruments.OnDeviceDisconnected.AddListener(OnInstrumentDisconnected);
    }

    private void OnInstrumentReady(InstrumentDevice device)
    {
        // Repeated ready events for the same id are ignored, so a device never gets two listeners.
        if (!_devices.ContainsKey(device.Instrument.Id))
        { 
            device.OnMidiEventReceived.AddListener(OnMidiEventReceived);
            _devices[device.Instrument.Id] = device;
        }
    }

    private void OnInstrumentDisconnected(InstrumentDevice device)
    {
        if (_devices.ContainsKey(device.Instrument.Id))
        {
            device.OnMidiEventReceived.RemoveListener(OnMidiEventReceived);
            _devices.Remove(device.Instrument.Id);
        }
    }

    private void OnMidiEventReceived(InstrumentDevice device, MidiEvent midiEvent)
    {
        // Only note-on events pick a device; note-off, control and other events are ignored.
        if (midiEvent is NoteOnEvent)
        {
            _selectedDevice = device;
        }
    }

    public override void RenderData()
    {
        base.RenderData();
        _validInstruments = Tune.AudioVideo.Instruments.ConnectedMidiDevices;

        // Exactly one of the two views is shown: the prompt with at least one connected device,
        // the missing view with none.
        _prompt.SetDisplayVisible(_validInstruments.Count > 0);
        _missing.SetDisplayVisible(_validInstruments.Count <= 0);
    }

    protected override void OnBecameHidden()
    {
        base.OnBecameHidden();
        _cancelled = true;
    }

    public async UniTask<IRecordingInputDevice?> SelectInstrument()
    {
        RenderData();

        // Both flags are reset before waiting, since an earlier hide leaves _cancelled true and an
        // earlier note leaves a device selected.
        _cancelled = false;
        _selectedDevice = null;
        await UniTask.WaitUntil(() => _selectedDevice != null || _cancelled);

        // If a note and a hide both land before the wait ends, the hide wins and nothing is
        // selected.
        if (_cancelled) return null;
        
        Tune.AudioVideo.Instruments.CurrentInstrument = _selectedDevice;

        return _selectedDevice.MidiInputDevice;
    }

    public override void Dispose()
    {
        base.Dispose();
        Tune.AudioVideo.Instruments.OnDeviceReady.RemoveListener(OnInstrumentReady);
        Tune.AudioVideo.Instruments.OnDeviceDisconnected.RemoveListener(OnInstrumentDisconnected);
    }
}
