/*
 * Lists the audio engine's inputs through JuceAudioBridge at Startup, reopens the one the
 * preferences name, and lets a device's Start and Stop switch which single input is open. The
 * manager and its private MicrophoneDevice share CurrentDevice. Start closes the current device
 * before opening its own, and it sets CurrentDevice and saves its key only when OpenInput
 * succeeds. Audio from the bridge's callback is raised on OnDataReceived together with the device,
 * and Dispose stops whatever is open.
 */
using System.Collections.Generic;
using System.Linq;
using Audio.Wave.Juce;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using UnityEngine.Events;

namespace Audio.Unity.Microphones
{
    public interface IMicrophoneDevice
    {
        string DeviceName { get; }
        string DeviceKey { get; }
        void Start();
        void Stop();
    }

    public interface IMicrophoneManager
    {
        UnityEvent OnDevicesChanged { get; }
        UnityEvent<IMicrophoneDevice, byte[], int> OnDataReceived { get; }
        List<IMicrophoneDevice> AllDevices { get; }
        IMicrophoneDevice CurrentDevice { get; }
    }

    /// <summary>
    /// The audio engine's inputs; one at a time is open, and the one last started is opened again
    /// at startup.
    /// </summary>
    public class MicrophoneManager : LogicBase, IMicrophoneManager
    {
        private readonly TuneUnity _tune;

        public UnityEvent OnDevicesChanged { get; } = new UnityEvent();
        public UnityEvent<IMicrophoneDevice, byte[], int> OnDataReceived { get; } = new UnityEvent<IMicrophoneDevice, byte[], int>();
        public List<IMicrophoneDevice> AllDevices { get; private set; } = new List<IMicrophoneDevice>();
        public IMicrophoneDevice CurrentDevice { get; private set; }

        public MicrophoneManager(AudioVideoManager audioVideo) : base(audioVideo.Context)
        {
            _tune = audioVideo.Tune;
        }

        public UniTask Startup()
        {
            // Each Startup replaces the list, and since DeviceKey is the name, two inputs with the
            // same name share a key.
            AllDevices = JuceAudioBridge.GetInputDevices().Select(n => (IMicrophoneDevice)new MicrophoneDevice(this, n)).ToList();
            ZContexts.Information(Log, "[MIC] devices: {devices}", AllDevices.Select(d => d.DeviceName));
            OnDevicesChanged.Invoke();
            // When no device matches the saved key, or the list is empty, nothing is opened.
            AllDevices.FirstOrDefault(d => d.DeviceKey == _tune.Me.Prefs.CurrentMicrophone)?.Start();
            return UniTask.CompletedTask;
        }

        public override void Dispose()
        {
            CurrentDevice?.Stop();
            base.Dispose();
        }

        private class MicrophoneDevice : IMicrophoneDevice
        {
            private readonly MicrophoneManager _mgr;
            public string DeviceName { get; }
            public string DeviceKey => DeviceName;

            public MicrophoneDevice(MicrophoneManager mgr, string name)
            {
                _mgr = mgr;
                DeviceName = name;
            }

            /// <summary>
            /// Stops the one open before; the device started is kept in the preferences.
            /// </summary>
            public void Start()
            {
                // Starting the device that is already open does nothing, so the bridge is not
                // asked to open it twice.
                if (_mgr.CurrentDevice == this) return;
                _mgr.CurrentDevice?.Stop();
                // If opening fails, the earlier device has already been stopped, so no input is
                // open and the preferences keep the old key.
                if (!JuceAudioBridge.OpenInput(DeviceName, (_, data, channels) => _mgr.OnDataReceived.Invoke(this, data, channels))) return;
                _mgr.CurrentDevice = this;
                var prefs = _mgr._tune.Me.Prefs;
                prefs.CurrentMicrophone = DeviceKey;
                prefs.Save();
            }

            public void Stop()
            {
                // Stop on a device that is not the current one is a no-op.
                if (_mgr.CurrentDevice != this) return;
                JuceAudioBridge.CloseInput(DeviceName);
                _mgr.CurrentDevice = null;
            }
        }
    }
}
