/*
 * Tracks MIDI devices by a string key, starts the input and output sides together, and gives each
 * device a key and a state taken from its name, id and disambiguator. MidiManager creates its
 * input and output managers on first access. Startup runs both of their Startup calls concurrently
 * and sets IsStarted only when both finish without throwing. Callers that arrive while startup is
 * running wait for it to end rather than start it again. Subclasses of MidiIO register devices
 * through AddDevice, which hands back the existing device when the key is already present.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Audio.Midi.Input;
using Audio.Midi.Output;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib;
using Veldetro.Core.Recording;
using Veldetro.Core.Users.Instruments;

namespace Audio.Midi
{
    public abstract class MidiIO<TDevice> : LogicBase where TDevice : UnityMidiDevice
    {
        /// <summary>
        /// Keyed by DeviceKey, so two devices that share a name and disambiguator share one entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, TDevice> _devices =
            new ConcurrentDictionary<string, TDevice>();

        public readonly MidiManager Midi;

        public AudioVideoManager AudioVideo => Midi.AudioVideo;

        /// <summary>
        /// Only devices whose state is exactly Selected count here; each of these properties builds
        /// a new list snapshot on every read.
        /// </summary>
        public List<TDevice> ConnectedDevices => _devices.Values
                                                         .Where(i => i.DeviceState == DeviceState.Selected)
                                                         .ToList();
        public List<TDevice> AllDevices => _devices.Values.ToList();

        /// <summary>
        /// This relies on the order of the DeviceState values: any state whose value is at or above
        /// Available is included.
        /// </summary>
        public List<TDevice> AvailableDevices => _devices.Values.Where(i => i.DeviceState >= DeviceState.Available).ToList();

        protected MidiIO(MidiManager mgr) : base(mgr.Context)
        {
            Midi = mgr;
        }

        /// <summary>
        /// The creator is called with index only when deviceKey is absent. When calls race,
        /// ConcurrentDictionary.GetOrAdd can run the factory more than once but keeps only one
        /// result, so creators should not have side effects that matter.
        /// </summary>
        protected TDevice AddDevice(int index, string deviceKey, Func<int, TDevice> creator)
        {
            return _devices.GetOrAdd(deviceKey, k =>
                                                {
                                                    ZContexts.Debug(Log, "[MIDI] NEW: {name}#{id} = {type}", deviceKey,
                                                          index, typeof(TDevice).Name);
                                                    return creator(index);
                                                });
        }

        public TDevice GetDevice(string deviceKey)
        {
            // Returns default, which is null for a reference TDevice, when the key is unknown.
            return _devices.TryGetValue(deviceKey, out var value)
                       ? value
                       : default;
        }
    }

    public class MidiManager : LogicBase
    {
        public readonly AudioVideoManager AudioVideo;
        private MidiInputManager _input;
        private MidiOutputManager _output;
        private bool _isStarting;

        /// <summary>
        /// Dispose nulls these fields, so a later access builds fresh managers.
        /// </summary>
        public MidiInputManager Input => _input ?? (_input = new MidiInputManager(this));
        public MidiOutputManager Output => _output ?? (_output = new MidiOutputManager(this));

        public bool IsStarted { get; private set; }

        public MidiManager(AudioVideoManager audioVideo) : base(audioVideo.Context)
        {
            AudioVideo = audioVideo;
        }

        public async UniTask Startup()
        {
            if (IsStarted) return;
            // A concurrent caller waits here until the first attempt ends and then returns whether
            // or not it succeeded, so check IsStarted afterwards.
            if (_isStarting)
            {
                await UniTask.WaitUntil(() => !_isStarting);
                return;
            }

            // The timer is stopped on both paths below, with the exception passed on failure.
            TuneUnity.Singleton.StartTaskTimer(GetType().Name, null);
            _isStarting = true;

            ZContexts.Debug(Log, "[MIDI] starting up...");
            try
            {
                // If either side throws, the catch logs the error and IsStarted stays false, so a
                // later Startup call tries again.
                await UniTask.WhenAll(
                                      Input.Startup(),
                                      Output.Startup());
                IsStarted = true;
                ZContexts.Debug(Log, "[MIDI] ready.");
                TuneUnity.Singleton.StopTaskTimer(GetType().Name, null, null);
            }
            catch (Exception ex)
            {
                ZContexts.Error(Log, ex, "[MIDI] failed to start up.");
                TuneUnity.Singleton.StopTaskTimer(GetType().Name, null, ex);
            }
            finally
            {
                // Clearing the flag in finally releases any waiters even when startup failed.
                _isStarting = false;
            }
        }

        public UniTask Update()
        {
            return UniTask.WhenAll(Input.Update(),
                                   Output.Update());
        }

        public bool BackgroundUpdate(double elapsedMs)
        {
            // Only the input side takes part; true means its background update reported a count
            // above zero.
            return Input.BackgroundUpdate(elapsedMs) > 0;
        }

        public override void Dispose()
        {
            ZContexts.Debug(Log, "[MIDI] dispose");
            _input?.Dispose();
            _input = null;
            _output?.Dispose();
            _output = null;
            base.Dispose();
        }
    }

    public abstract class UnityMidiDevice : TransientObject
    {
        private readonly int _disambiguator;
        /// <summary>
        /// Zero means no disambiguator, which becomes null here and in GetDeviceKey.
        /// </summary>
        protected string Disambiguator => _disambiguator == 0 ? null : _disambiguator.ToString();

        public string DeviceName { get; }
        public int DeviceId { get; }
        public DeviceState DeviceState { get; set; }
        public string DeviceKey => GetDeviceKey(DeviceName, _disambiguator);

        /// <summary>
        /// Static so a key can be computed before a device exists, for example to look one up in
        /// MidiIO.GetDevice.
        /// </summary>
        public static string GetDeviceKey(string deviceName, int disambig)
        {
            return InstrumentRegistration.GetDeviceKey(deviceName, disambig == 0 ? null : disambig.ToString());
        }

        protected UnityMidiDevice(IZContext context, string name, int deviceId, int disambiguator) : base(context)
        {
            DeviceName = name;
            DeviceId = deviceId;
            // A negative id marks the device as Unavailable, so an id of -1 starts Unavailable and
            // an id of 0 starts Available.
            DeviceState = deviceId < 0 ? DeviceState.Unavailable : DeviceState.Available;
            _disambiguator = disambiguator;
        }

        public override string ToString()
        {
            return $"<MIDI {DeviceName}#{DeviceId} ({DeviceState}) />";
        }
    }
}
