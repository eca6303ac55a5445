/*
 * Runs the app's scene with the host keyboard as a MIDI input and checks that played keys reach a
 * recording, that resetting the instruments rebuilds an instrument for the same device, and that
 * an instrument picked on the account screen is chosen again after a reset. As the device is read
 * on a background loop, each wait runs player-loop frames with short sleeps until a condition
 * holds. The tests are in the Seeds collection, so they do not run in parallel with the lesson
 * tests.
 */
using Audio.Midi.Input;
using Audio.Midi.Shared;
using Cysharp.Threading.Tasks;
using Lib;
using UnityEngine;
using UnityEngine.UIElements;
using Veldetro.Core.Recording;
using Veldetro.Midi.Recording;
using Xunit;

namespace Tune.Tests;

[Collection("Seeds")]
public class MidiInputTests
{
    /// <summary>Frames with time between them: the MIDI device is read on a background loop.</summary>
    private static void Until(Func<bool> done)
    {
        // At most 500 frames with 5 ms sleeps, about 2.5 seconds plus frame time, before the final
        // assertion fails.
        for (var i = 0; i < 500 && !done(); i++)
        {
            PlayerLoop.RunFrame();
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    private static void Run(UniTask task)
    {
        // The task may only advance while frames run, so it is turned into a Task and polled
        // between frames rather than awaited.
        var t = task.AsTask();
        Until(() => t.IsCompleted);
    }

    /// <summary>The app's scene, with MIDI started as a screen does before play (TuneScreen.PrepareToPlay).</summary>
    private static TuneUnity StartMidi()
    {
        var tune = ShellScene.Load();
        Run(tune.AudioVideo.Midi.Startup());
        Run(tune.AudioVideo.Instruments.Refresh(true));
        return tune;
    }

    [Fact]
    public void KeysPlayedOnTheHostKeyboardReachARecordingOfItsInstrument()
    {
        var tune = StartMidi();
        var input = tune.AudioVideo.Instruments.ConnectedMidiDevices.Single().MidiInputDevice;
        Assert.Equal("Host Keyboard", ((UnityMidiInputDevice)input).DisplayName);

        var recording = new MidiRecording(tune, input);
        recording.StartRecording(true);
        var released = new List<PlayedNote>();
        // The handler is attached after StartRecording but before any key, so it sees every
        // release.
        recording.OnNoteReleased += (_, n) => released.Add(n);
        MidiINDeviceSTANDALONE.NoteOn(64, 80);
        MidiINDeviceSTANDALONE.NoteOn(67, 80);
        // Releasing 64 while 67 is still held should give exactly one released note and leave 67
        // pressed.
        MidiINDeviceSTANDALONE.NoteOff(64);
        Until(() => released.Count == 1);
        Assert.Equal(64, released[0].Semitone);
        Assert.True(released[0].TimeEnd >= released[0].TimeStart);
        Assert.Equal(new short[] { 67 }, recording.PressedNotes.Select(n => n.Semitone));
        MidiINDeviceSTANDALONE.NoteOff(67);
        Until(() => released.Count == 2);
        recording.Dispose();
    }

    [Fact]
    public void AfterAResetTheInputIsMadeAnInstrumentAgainForWhoeverIsSignedIn()
    {
        var instruments = StartMidi().AudioVideo.Instruments;
        var before = instruments.ConnectedMidiDevices.Single();
        instruments.CurrentInstrument = before;
        var heard = new List<string>();
        instruments.OnDeviceDisconnected.AddListener(d => heard.Add("gone " + d.Instrument.Id));
        instruments.OnDeviceReady.AddListener(d => heard.Add("ready " + d.Instrument.Id));

        // Reset clears the current instrument and the device list at once; the device comes back
        // later, during the frames run below.
        instruments.Reset();
        Assert.Null(instruments.CurrentInstrument);
        Assert.Empty(instruments.ConnectedMidiDevices);

        Until(() => instruments.ConnectedMidiDevices.Count == 1);
        var after = instruments.ConnectedMidiDevices.Single();
        // The device object is reused, but it is given a new instrument.
        Assert.NotEqual(before.Instrument.Id, after.Instrument.Id);
        Assert.Same(before.MidiInputDevice, after.MidiInputDevice);
        Assert.Equal(new[] { "gone " + before.Instrument.Id, "ready " + after.Instrument.Id }, heard);
        Assert.Equal(DeviceState.Selected, ((UnityMidiInputDevice)after.MidiInputDevice).DeviceState);
    }

    /// <summary>The Instruments tab names the device; the one picked there is picked again when the device is
    /// ready again (as at the next start).</summary>
    [Fact]
    public void AnInstrumentPickedOnTheInstrumentsTabIsPickedAgainOnceItsDeviceIsReady()
    {
        var tune = StartMidi();
        var instruments = tune.AudioVideo.Instruments;
        ShellScene.Open<Pages.Account.AccountScreen>("account/my-account");
        UIHost.Click("instrumentsTab");
        UIHost.Click("Host Keyboard");
        var picked = instruments.ConnectedMidiDevices.Single();
        Assert.Same(picked, instruments.CurrentInstrument);

        instruments.Reset();
        Until(() => instruments.CurrentInstrument != null);
        Assert.Same(picked.MidiInputDevice, instruments.CurrentInstrument.MidiInputDevice);
        // Clears the saved preference and the current pick so the choice does not carry into later
        // tests in the shared scene.
        tune.Me.Prefs.CurrentInstrument = null;
        instruments.CurrentInstrument = null;
    }
}
