using System.Collections.Generic;
using System.Linq;
using Audio.Midi.Input;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Recording;
using Veldetro.Core.Users.Instruments;
using Veldetro.Midi.Recording;
using UnityEngine.Events;

namespace Audio.Instruments
{
    /// <summary>
    /// The player's instruments: each MIDI input that is connected is one, for the user signed in.
    /// </summary>
    public class InstrumentsManager : LogicBase
    {
        private readonly AudioVideoManager _audioVideo;
        private readonly Dictionary<string, InstrumentDevice> _devices = new Dictionary<string, InstrumentDevice>();

        public readonly UnityEvent<InstrumentDevice> OnDeviceReady = new UnityEvent<InstrumentDevice>();
        public readonly UnityEvent<InstrumentDevice> OnDeviceDisconnected = new UnityEvent<InstrumentDevice>();

        private InstrumentDevice _currentInstrument;

        /// <summary>
        /// The instrument picked is kept in the preferences by its device key, and picked again when
        /// that device is ready.
        /// </summary>
        public InstrumentDevice CurrentInstrument
        {
            get => _currentInstrument;
            set
            {
                _currentInstrument = value;
                if (value?.MidiInputDevice is not UnityMidiInputDevice input) return;
                var prefs = _audioVideo.Tune.Me.Prefs;
                prefs.CurrentInstrument = input.DeviceKey;
                prefs.Save();
            }
        }
        public List<InstrumentDevice> ConnectedMidiDevices => _devices.Values.ToList();

        public InstrumentsManager(AudioVideoManager audioVideo) : base(audioVideo.Context)
        {
            _audioVideo = audioVideo;
        }

        public UserInstrument GetInstrument(UnityMidiInputDevice input) =>
            _devices.TryGetValue(input.DeviceKey, out var device) ? device.Instrument : null;

        /// <summary>
        /// Forced, the inputs are looked for again first. An input that is available becomes an
        /// instrument (its device selected); one gone missing stops being one.
        /// </summary>
        public async UniTask Refresh(bool force)
        {
            if (force) await _audioVideo.Midi.Input.Refresh();

            foreach (var input in _audioVideo.Midi.Input.AllDevices)
            {
                var reg = input.ToInstrumentRegistration();
                var known = _devices.TryGetValue(reg.DeviceKey, out var device);
                if (!known && reg.Flags.HasFlag(UserInstrumentFlags.IsConnected) && input.DeviceState >= DeviceState.Available)
                {
                    device = new InstrumentDevice(new UserInstrument
                    {
                        Context = Context,
                        Id = ModelId.GenerateId(),
                        UserId = _audioVideo.Tune.CurrentUserId()
                    }, input);
                    _devices[reg.DeviceKey] = device;
                    input.DeviceState = DeviceState.Selected;
                    input.AssociateDevice(device);
                    if (_currentInstrument == null && reg.DeviceKey == _audioVideo.Tune.Me.Prefs.CurrentInstrument)
                        _currentInstrument = device;
                    ZContexts.Information(Log, "[INST] ready: {device}", input);
                    OnDeviceReady.Invoke(device);
                }
                else if (known && !reg.Flags.HasFlag(UserInstrumentFlags.IsConnected))
                {
                    ZContexts.Information(Log, "[INST] disconnected: {device}", input);
                    Remove(reg.DeviceKey, device);
                }
            }
        }

        /// <summary>
        /// Forgets the instruments (they were the signed-out user's); the next refresh makes them
        /// again.
        /// </summary>
        public void Reset()
        {
            CurrentInstrument = null;
            foreach (var (key, device) in _devices.ToList())
            {
                if (device.MidiInputDevice is UnityMidiInputDevice { DeviceState: DeviceState.Selected } input)
                    input.DeviceState = DeviceState.Available;
                Remove(key, device);
            }
        }

        private void Remove(string key, InstrumentDevice device)
        {
            _devices.Remove(key);
            if (CurrentInstrument == device) CurrentInstrument = null;
            device.Dispose();
            OnDeviceDisconnected.Invoke(device);
        }
    }

    /// <summary>
    /// A user's instrument played through a MIDI input: what comes in is handed on with the device.
    /// </summary>
    public class InstrumentDevice
    {
        public UserInstrument Instrument { get; }
        public IRecordingInputDevice MidiInputDevice { get; }
        public readonly UnityEvent<InstrumentDevice, MidiEvent> OnMidiEventReceived = new UnityEvent<InstrumentDevice, MidiEvent>();

        public InstrumentDevice(UserInstrument instrument, IRecordingInputDevice input)
        {
            Instrument = instrument;
            MidiInputDevice = input;
            input.MidiEventForeground += OnMidiEvent;
        }

        private void OnMidiEvent(object sender, MidiEvent midiEvent) => OnMidiEventReceived.Invoke(this, midiEvent);

        public void Dispose() => MidiInputDevice.MidiEventForeground -= OnMidiEvent;
    }
}
