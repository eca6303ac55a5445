using Audio.Instruments;
using Audio.Midi.Input;
using Audio.Midi.Shared;
using Cysharp.Threading.Tasks;
using Lib;
using Pages.Play.Prompts;
using UnityEngine;
using UnityEngine.UIElements;
using Veldetro.Core.Recording;
using Veldetro.Midi.Recording;
using Xunit;

namespace Tune.Tests;

public class MidiInputTests
{
    private static bool _started;

    /// <summary>Hands each frame to the app, as the scene's installer does (MainInstaller.Update).</summary>
    private class AppFrames : MonoBehaviour
    {
        private void Update() => TuneUnity.Singleton.Update();
    }

    private static void Until(Func<bool> done)
    {
        for (var i = 0; i < 500 && !done(); i++)
        {
            PlayerLoop.RunFrame();
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    private static T Run<T>(Task<T> task)
    {
        Until(() => task.IsCompleted);
        return task.Result;
    }

    private static void Run(UniTask task) => Run(task.AsTask().ContinueWith(t => t.Exception == null));

    /// <summary>
    /// Runs a step with audio and MIDI started, as before play (TuneScreen.PrepareToPlay). The
    /// player loop binds its context to this thread and the app takes the process's logger; other
    /// tests run after with theirs.
    /// </summary>
    private static void WithMidi(Action<TuneUnity> step)
    {
        var testContext = SynchronizationContext.Current;
        var logger = Serilog.Log.Logger;
        try
        {
            var tune = TuneUnity.Singleton;
            if (!_started)
            {
                PlayerLoop.LoadScene("audio", () => new GameObject("SceneContext").AddComponent<AppFrames>());
                Run(tune.AudioVideo.Startup());
                _started = true;
            }
            Run(tune.AudioVideo.Midi.Startup());
            Run(tune.AudioVideo.Instruments.Refresh(true));
            step(tune);
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(testContext);
            Serilog.Log.Logger = logger;
        }
    }

    [Fact]
    public void KeysPlayedOnTheHostKeyboardPickTheInstrumentAndAreRecorded() => WithMidi(tune =>
    {
        var root = new VisualElement();
        root.Add(new VisualElement { name = "prompt" });
        root.Add(new VisualElement { name = "missing" });
        var select = new SelectInstrumentController(tune, root).SelectInstrument().AsTask();
        MidiINDeviceSTANDALONE.NoteOff(60);
        for (var i = 0; i < 20; i++) { PlayerLoop.RunFrame(); Thread.Sleep(5); }
        Assert.False(select.IsCompleted);

        MidiINDeviceSTANDALONE.NoteOn(60, 90);
        var input = Run(select);
        Assert.Equal("Host Keyboard", ((UnityMidiInputDevice)input).DisplayName);
        Assert.Same(input, tune.AudioVideo.Instruments.CurrentInstrument.MidiInputDevice);

        var recording = new MidiRecording(tune, input);
        recording.StartRecording(true);
        var released = new List<PlayedNote>();
        recording.OnNoteReleased += (_, n) => released.Add(n);
        MidiINDeviceSTANDALONE.NoteOn(64, 80);
        MidiINDeviceSTANDALONE.NoteOn(67, 80);
        MidiINDeviceSTANDALONE.NoteOff(64);
        Until(() => released.Count == 1);
        Assert.Equal(64, released[0].Semitone);
        Assert.True(released[0].TimeEnd >= released[0].TimeStart);
        Assert.Equal(new short[] { 67 }, recording.PressedNotes.Select(n => n.Semitone));
        recording.Dispose();
    });

    [Fact]
    public void AfterAResetTheInputIsMadeAnInstrumentAgainForWhoeverIsSignedIn() => WithMidi(tune =>
    {
        var instruments = tune.AudioVideo.Instruments;
        var before = instruments.ConnectedMidiDevices.Single();
        instruments.CurrentInstrument = before;
        var heard = new List<string>();
        instruments.OnDeviceDisconnected.AddListener(d => heard.Add("gone " + d.Instrument.Id));
        instruments.OnDeviceReady.AddListener(d => heard.Add("ready " + d.Instrument.Id));

        instruments.Reset();
        Assert.Null(instruments.CurrentInstrument);
        Assert.Empty(instruments.ConnectedMidiDevices);

        Until(() => instruments.ConnectedMidiDevices.Count == 1);
        var after = instruments.ConnectedMidiDevices.Single();
        Assert.NotEqual(before.Instrument.Id, after.Instrument.Id);
        Assert.Same(before.MidiInputDevice, after.MidiInputDevice);
        Assert.Equal(new[] { "gone " + before.Instrument.Id, "ready " + after.Instrument.Id }, heard);
        Assert.Equal(DeviceState.Selected, ((UnityMidiInputDevice)after.MidiInputDevice).DeviceState);
    });
}
