/*
 * Wraps a native MIDI output bridge. The constructor creates the bridge, and Startup initialises
 * it, throwing if Init reports failure. Update, PlayPercussion and Reset do no work, and Dispose
 * calls Reset before the base cleanup.
 */
using Audio.Midi.Output;
using Audio.Midi.Shared;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Serilog;
using System;
using Veldetro.Core.Songs;

#pragma warning disable 1998

namespace Audio.Midi.Output
{
    public class MidiOutputManager : MidiIO<UnityMidiOutputDevice>
    {
        private readonly IMidiOutputBridge _outputBridge;

        public InstrumentType InstrumentType { get; private set; }

        public MidiOutputManager(MidiManager mgr) : base(mgr)
        {
            _outputBridge = CreateOutputBridge();
        }

        private static IMidiOutputBridge CreateOutputBridge()
        {
            return new MidiOUTDeviceSTANDALONE();
        }

        public UniTask Update()
        {
            return UniTask.CompletedTask;
        }

        public UniTask Startup()
        {
            ZContexts.Debug(Log, "[MIDI] OUT START");
            // Failure is raised as an exception rather than returned, so the caller sees it
            // directly.
            if (!_outputBridge.Init())
                throw new SystemException("[MIDI] output bridge failed to initialize");

            ZContexts.Debug(Log, "[MIDI] OUT STARTED");
            return UniTask.CompletedTask;
        }

        public void PlayPercussion(int aVolume = 80)
        {
        }

        public void Reset()
        {
        }

        public override void Dispose()
        {
            // Reset runs first so the device is reset before the base class tears it down.
            Reset();
            base.Dispose();
        }
    }

    /// <summary>
    /// Adds nothing to UnityMidiDevice; the constructor only forwards its arguments.
    /// </summary>
    public class UnityMidiOutputDevice : UnityMidiDevice
    {

        public UnityMidiOutputDevice(IZContext context, string name, int deviceId, int disambiguator) : base(context, name,
            deviceId, disambiguator)
        {
        }
    }
}
