/*
 * Tracks the MIDI input devices that a native input bridge reports and turns their raw messages
 * into events. The constructor discards any messages already buffered. Startup initialises the
 * bridge and calls Refresh, which matches the bridge's current port list against the known devices
 * and sets each one's state. BackgroundUpdate pops each pending message and hands it to the device
 * with the matching id. That device raises MidiEventBackground at once and queues the message. The
 * manager's Update then drives each device's Update, which dequeues messages and raises
 * MidiEventForeground for note-on and note-off only.
 */
using Audio.Instruments;
using Audio.Midi.Shared;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using static Lib.TuneUnity;
using Melanchall.DryWetMidi.Common;
using Melanchall.DryWetMidi.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Logging;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Users.Instruments;
using Veldetro.Midi;
using Veldetro.Midi.Recording;

#pragma warning disable 1998

namespace Audio.Midi.Input
{
    public class MidiInputManager : MidiIO<UnityMidiInputDevice>
    {
        private readonly IMidiInputBridge _midiInBridge;
        /// <summary>
        /// Set by Startup only after the bridge initialises; Dispose clears it again.
        /// </summary>
        private bool _started;

        public MidiInputManager(MidiManager mgr):base(mgr)
        {
            ZContexts.Debug(Log, "[MIDI] creating input...");
            _midiInBridge = CreateInputBridge();

            //clear
            var cleared = false;
            // Runs at most 101 pops (i goes from 0 to 100 inclusive). A PopMessage result of 0 is
            // taken to mean nothing is pending, so stale input is dropped rather than routed to
            // devices.
            for (var i = 0; i <= 100; i++)
            {
                if (_midiInBridge.PopMessage(out var msg, false) == 0)
                {
                    cleared = true;
                    break;
                }
                ZContexts.Verbose(Log, "[MIDI] input cleared {@msg}", msg);
            }

            // If messages are still arriving after all 101 pops, construction still succeeds and
            // only logs.
            if (!cleared)
                ZContexts.Debug(Log, "[MIDI] failed to clear input for startup");
            ZContexts.Debug(Log, "[MIDI] input ready");
        }

        public static IMidiInputBridge CreateInputBridge()
        {
            return new MidiINDeviceSTANDALONE();
        }

        /// <summary>
        /// Only logs the pairing; no state is stored here.
        /// </summary>
        public void AssociateDevice(UnityMidiInputDevice input, InstrumentDevice device)
        {
            ZContexts.Debug(Log, "[MIDI] associating #{id} with synth {instrument}", input.DeviceId, device.Instrument.Id);
        }

        public async UniTask Startup()
        {
            ZContexts.Information(Log, "[MIDI] IN START");

            // A failed Init throws before _started is set, so no devices are enumerated.
            if (!_midiInBridge.Init())
                throw new SystemException("[MIDI] input bridge failed to initialize");

            ZContexts.Information(Log, "[MIDI] IN CALLBACK");

            ZContexts.Information(Log, "[MIDI] IN REFRESH");
            _started = true;

            await Refresh();

            ZContexts.Information(Log, "[MIDI] IN DONE: {devices}", AllDevices.Select(d => d.DeviceName));
        }

        /// <summary>
        /// Each device's Update is where queued raw messages become foreground events.
        /// </summary>
        public UniTask Update()
        {
            return UniTask.WhenAll(AllDevices.Select(d => d.Update()));
        }

        private void HandleMidiMessageFromPlugin(MidiMessage msg)
        {
            // Devices are matched by the id that ConnectDevice returned when Refresh created them.
            var device = AllDevices.FirstOrDefault(d => d.DeviceId == msg.DeviceId);
            if (device == null)
            {
                ZContexts.Information(Log, "[MIDI] missing device #{id}", msg.DeviceId);
                return;
            }

            device.OnMidiDeviceMessage(msg);
        }

        /// <summary>
        /// Keeps popping while PopMessage returns 1 or more and routes each message. The result is
        /// the number handled, or 0 when nothing was pending.
        /// </summary>
        public int BackgroundUpdate(double elapsedMs)
        {
            var count = 0;
            while (_midiInBridge.PopMessage(out var msg, false) >= 1)
            {
                HandleMidiMessageFromPlugin(msg);
                count++;
            }

            return count;
        }

        public UniTask Refresh()
        {
            // Starts with every known device. Each device the bridge still lists is removed below,
            // so what remains after the loop was not seen this pass.
            var map = AllDevices.ToDictionary(d => d.DeviceKey, d => d);

            var deviceCount = _midiInBridge.GetDeviceCount();
            var devicesByName = new Dictionary<string, List<UnityMidiInputDevice>>();

            for (var i = 0; i < deviceCount; i++)
            {
                var name = _midiInBridge.GetDeviceName(i);
                // For three ports all named "Piano", the first gets 0 because the name is unseen.
                // The second gets list count 1 + 1 = 2, and the third gets 2 + 1 = 3. The key is
                // built from the name plus this number.
                var disambig = 0;
                if (devicesByName.TryGetValue(name, out var already))
                    disambig = already.Count + 1;
                else
                    devicesByName[name] = new List<UnityMidiInputDevice>();

                var key = UnityMidiDevice.GetDeviceKey(name, disambig);
                var dev = AddDevice(
                    i, key,
                    idx => new UnityMidiInputDevice(this, name, _midiInBridge.ConnectDevice(idx, false), disambig));

                devicesByName[name].Add(dev);
                map.Remove(key);
                // A device that reappears goes from Missing back to Available; other states such
                // as Selected are kept.
                if (dev.DeviceState == DeviceState.Missing)
                    dev.DeviceState = DeviceState.Available;

                ZContexts.Debug(Log, "[MIDI] input {device}", i, GetDevice(key));
            }

            foreach (var missingDevice in map.Values)
                missingDevice.DeviceState = DeviceState.Missing;

            return UniTask.CompletedTask;
        }

        public override void Dispose()
        {
            if (_started)
            {
                 _started = false;
            }
            // The bridge is released before the base cleanup runs.
            _midiInBridge.Dispose();
            base.Dispose();

        }
    }

    public class UnityMidiInputDevice : UnityMidiDevice, IRecordingInputDevice, IRecordingDevice, IRegisterInstrument
    {
        private MidiInputManager _midiIn;
        public event EventHandler<MidiEvent> MidiEventForeground;
        public event EventHandler<IMidiEvent> MidiEventBackground;
        public bool WasAvailable { get; private set; } = true;

        public string UserInstrumentId => UserInstrument?.Id;
        /// <summary>
        /// Without a user instrument, the text before " MIDI" is used, so "Piano MIDI 1" becomes
        /// "Piano".
        /// </summary>
        public string DisplayName => UserInstrument?.DisplayName ?? DeviceName.Split(" MIDI").First(); 

        public bool WasConnected { get; }

        public InstrumentCategory InstrumentCategory { get; }

        /// <summary>
        /// Looked up through the global instrument registry on every access, so it is not cached
        /// here.
        /// </summary>
        public UserInstrument UserInstrument => Singleton.AudioVideo.Instruments.GetInstrument(this);

        public InstrumentRegistration ToInstrumentRegistration()
        {
            return new InstrumentRegistration
            {
                Context = Context,
                Name = DeviceName,
                Disambiguator = Disambiguator,
                DeviceCategory = DeviceCategory.Midi,
                InstrumentCategory = InstrumentCategory,
                FlagVal = (uint)GetFlags(),
                Flags = GetFlags(),
                MidiInput = this
            };
        }

        /// <summary>
        /// Every state except Missing counts as connected. Selected also adds IsSelected, so a
        /// selected device carries both flags.
        /// </summary>
        private UserInstrumentFlags GetFlags()
        {
            var flags = UserInstrumentFlags.None;
            if (DeviceState != DeviceState.Missing)
                flags |= UserInstrumentFlags.IsConnected;

            if (DeviceState == DeviceState.Selected)
                flags |= UserInstrumentFlags.IsSelected;

            return flags;
        }

        public void AssociateDevice(InstrumentDevice device)
        {
            _midiIn.AssociateDevice(this, device);
        }

        public UnityMidiInputDevice(MidiInputManager midiIn, string deviceName, int deviceId, int disambiguator) : base(midiIn.Context, deviceName, deviceId, disambiguator)
        {
            _midiIn = midiIn;
        }

        private void OnKeyAfterTouch(int deviceId, int midiEventCount) { }
        private void OnChannelAfterTouch(int deviceId, int midiEventCount) { }
        private void OnPitchWheelChange(int deviceId, int midiEventCount) { }
        private void OnControlChange(int deviceId, int midiEventCount) { }
        private void OnSysex(int deviceId, int midiEventCount) { }

        /// <summary>
        /// OnMidiDeviceMessage fills this queue and Update drains it. The concurrent queue lets
        /// those two calls come from different threads.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentQueue<IMidiEvent> _midiEventQueue =
            new System.Collections.Concurrent.ConcurrentQueue<IMidiEvent>();

        public UniTask Update()
        {
            while (_midiEventQueue.TryDequeue(out var msg))
            {
                MidiEvent downcallEvent = null;
                // Only NoteOn and NoteOff yield an event, with Data1 as the note number and Data2
                // as the velocity. Every other command is dequeued and discarded.
                switch ((MidiCommandCode)msg.Command)
                {
                    case MidiCommandCode.NoteOn:
                        downcallEvent = new NoteOnEvent((SevenBitNumber)msg.Data1, (SevenBitNumber)msg.Data2);
                        break;
                    case MidiCommandCode.NoteOff:
                        downcallEvent = new NoteOffEvent((SevenBitNumber)msg.Data1, (SevenBitNumber)msg.Data2);
                        break;
                }

                if(downcallEvent != null)
                    MidiEventForeground?.Invoke(this, downcallEvent);
            }

            return UniTask.CompletedTask;
        }

        public void OnMidiDeviceMessage(MidiMessage msg)
        {
            // Background subscribers see every message, of any command, before it is queued for
            // the foreground conversion.
            MidiEventBackground?.Invoke(this, msg);
            _midiEventQueue.Enqueue(msg);
        }
    }
}
