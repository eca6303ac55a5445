/*
 * Lets the user pick a microphone from a dropdown and shows a live volume meter for it. The
 * dropdown lists "None" followed by the device names, and a parallel list holds null followed by
 * the device keys, so one index stands for the same choice in both. OnDevicesChanged rebuilds both
 * lists and selects the saved preference. It runs on each render and whenever the microphone
 * service reports a device change. Microphone data reaches the meter only between OnBecameVisible
 * and OnBecameHidden, and Dispose removes the three listeners this class adds.
 */
using System.Collections.Generic;
using System.Linq;
using Audio.Unity.Microphones;
using Audio.Unity.Components;
using Audio.Unity.Instruments;
using Audio.Unity.Speakers;
using Audio.Unity.Video;
using Audio.Unity.Video.Manipulators;
using Audio.Wave;
using Components.Volume;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.DataObjects;
using IZ.Core.Logs;
using IZ.Core.Navigation;
using Lib.Behaviours;
using Pages.Account.HardwareSettings.Speakers;
using Pages.Account.HardwareSettings.Video;
using Pages.Account.UserSettings.Lists;
using Pages.Play.Dialogs.InstrumentSettings.VisualStudio1;
using Veldetro.Core.MultiMedia.Microphones;
using Veldetro.Core.MultiMedia.Speakers;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Instruments;
using Veldetro.Core.Users.Prefs;
using Veldetro.Core.Users.Scores;
using UI.Core.Dialog.DialogStack;
using UI.Core.Utils;
using UnityEngine;
using UnityEngine.UIElements;
using IZex = IZ.Core.Utils.Extensions;

namespace Pages.Account.HardwareSettings.Voice
{
    public class VoiceSettingsController : AccountScreenSubPageController<MicrophonesAccountPage>
    {
        /// <summary>
        /// Label of the first dropdown entry, meaning no microphone; it pairs with the null key at
        /// index 0 of _deviceIdChoices.
        /// </summary>
        private const string None = "None";
        private readonly DropdownField _microphonesDropdown;
        private List<string?> _deviceIdChoices = new List<string?>();
        private readonly IMicrophoneManager _microphones;
        private readonly VolumeMeter _volumeMeter;
        public VoiceSettingsController(AccountScreen screen, VisualElement root, int tabIdx = -1) : base(screen, root, tabIdx)
        {
            // AccountScreen only builds this controller when Tune.AudioVideo.Microphones is not
            // null, which this null-forgiving read relies on.
            _microphones = Tune.AudioVideo.Microphones!;
            _microphonesDropdown = Q<DropdownField>("microphones");
            _microphonesDropdown.RegisterValueChangedCallback(OnDeviceChanged);
            _volumeMeter = new VolumeMeter(Context, Q<VisualElement>("volumeMeter"));
            Tune.AudioVideo.Microphones?.OnDevicesChanged.AddListener(OnDevicesChanged);
        }


        protected override void OnBecameVisible()
        {
            _microphones.OnDataReceived.AddListener(OnMicData);
            base.OnBecameVisible();
        }

        protected override void OnBecameHidden()
        {
            _microphones.OnDataReceived.RemoveListener(OnMicData);
            base.OnBecameHidden();
        }


        private void OnDeviceChanged(ChangeEvent<string> evt)
        {
            // Choosing None stops the current device, clears the saved microphone and saves the
            // prefs; any other name starts the first device whose name matches.
            if (evt.newValue == None)
            {
                _microphones.CurrentDevice?.Stop();
                Tune.Me.Prefs.CurrentMicrophone = null;
                Tune.Me.Prefs.Save();
                return;
            }
            
            _microphones.AllDevices.First(m => m.DeviceName == evt.newValue).Start();
        }
        public override void RenderData()
        {
            base.RenderData();

            OnDevicesChanged();
        }

        private void OnDevicesChanged()
        {
            _microphonesDropdown.choices = new List<string> { None }.Union(
                _microphones.AllDevices.Select(m => m.DeviceName)
                ).ToList();
            _deviceIdChoices =new List<string?>{null}.Union(
                _microphones.AllDevices.Select(m => m.DeviceKey)
                ).ToList();

            var currentDeviceId = Tune.Me.Prefs.CurrentMicrophone;
            // IndexOf(null) finds index 0, so an unset preference selects None. A saved key no
            // longer among the devices gives -1, which the next line also turns into 0. Example:
            // if the prefs hold the second device's key, IndexOf gives 2 and the dropdown shows
            // the second device's name.
            var currentIdx = _deviceIdChoices.IndexOf(Tune.Me.Prefs.CurrentMicrophone);
            ZContexts.Information(Log, "[MIC] find {cur} = {idx}", currentDeviceId, currentIdx);
            if (currentIdx < 0 || currentIdx >= _microphonesDropdown.choices.Count) currentIdx = 0;
            // SetValueWithoutNotify keeps this refresh from firing OnDeviceChanged, which would
            // otherwise start or stop a device just because the list was rebuilt.
            _microphonesDropdown.SetValueWithoutNotify(_microphonesDropdown.choices[currentIdx]);
        }
        
        private void OnMicData(IMicrophoneDevice mic, byte[] data, int numChannels)
        {
            _volumeMeter.UpdateVolume(data);
        }
        
        public override void Dispose()
        {
            _microphonesDropdown.UnregisterValueChangedCallback(OnDeviceChanged);
            _microphones.OnDataReceived.RemoveListener(OnMicData);
            _microphones.OnDevicesChanged.RemoveListener(OnDevicesChanged);
            base.Dispose();
        }
    }
}
