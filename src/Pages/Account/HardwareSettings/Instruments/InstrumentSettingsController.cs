/*
 * Keeps the instruments tab in step with the connected MIDI devices. The constructor subscribes to
 * the device-ready and disconnect events, and each of them rebuilds the tab through RenderData, as
 * choosing a device does. Dispose removes both listeners before the base teardown.
 */
using System.Linq;
using Audio.Instruments;
using Audio.Midi.Input;
using Lib.UI;
using Veldetro.Core.Sitemap.Account;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Instruments
{
    /// <summary>
    /// Instruments tab: a button for each connected MIDI device, by its name (the one in use marked "selected"),
    /// or the "noInstruments" note; the config panel shows once one is in use.
    /// </summary>
    public class InstrumentSettingsController : AccountScreenSubPageController<InstrumentsAccountPage>
    {
        private readonly VisualElement _list;
        private readonly VisualElement _none;
        private readonly VisualElement _config;

        public InstrumentSettingsController(AccountScreen screen, VisualElement root, VisualElement config, int tabIdx = -1)
            : base(screen, root, tabIdx)
        {
            _list = Q("instrumentList");
            _none = Q("noInstruments");
            _config = config;
            Tune.AudioVideo.Instruments.OnDeviceReady.AddListener(OnDevicesChanged);
            Tune.AudioVideo.Instruments.OnDeviceDisconnected.AddListener(OnDevicesChanged);
        }

        /// <summary>
        /// The device passed in is unused; any change rebuilds the whole list.
        /// </summary>
        private void OnDevicesChanged(InstrumentDevice device) => RenderData();

        private void Select(InstrumentDevice device)
        {
            Tune.AudioVideo.Instruments.CurrentInstrument = device;
            RenderData();
        }

        public override void RenderData()
        {
            base.RenderData();
            var devices = Tune.AudioVideo.Instruments.ConnectedMidiDevices;
            var current = Tune.AudioVideo.Instruments.CurrentInstrument;
            // The list is rebuilt from scratch each time, so the old buttons and their click
            // handlers go before the new ones are added.
            _list.RemoveAllChildren();
            foreach (var device in devices)
            {
                // A device whose input is not a UnityMidiInputDevice gets a button with no text.
                var btn = new Button { text = (device.MidiInputDevice as UnityMidiInputDevice)?.DisplayName };
                btn.clicked += () => Select(device);
                // Only the device equal to the current instrument gets "selected"; no inactive
                // class is given, so the others simply lack it.
                btn.SetActiveClass(device == current, "selected");
                _list.Add(btn);
            }
            _none.SetDisplayVisible(!devices.Any());
            _config.SetDisplayVisible(current != null);
        }

        public override void Dispose()
        {
            Tune.AudioVideo.Instruments.OnDeviceReady.RemoveListener(OnDevicesChanged);
            Tune.AudioVideo.Instruments.OnDeviceDisconnected.RemoveListener(OnDevicesChanged);
            base.Dispose();
        }
    }
}
