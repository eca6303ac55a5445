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

[Collection("Seeds")]
public class MidiInputTests
{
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

    [Fact]
    public void KeysPlayedOnTheHostKeyboardPickTheInstrumentAndAreRecorded()
    {
        // The player loop binds its context to this thread, and the app takes the process's logger;
        // other tests run after with theirs.
        var testContext = SynchronizationContext.Current;
        var logger = Serilog.Log.Logger;
        try { PlayAndRecord(); }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(testContext);
            Serilog.Log.Logger = logger;
        }
    }

    private static void PlayAndRecord()
    {
        var tune = TuneUnity.Singleton;
        PlayerLoop.LoadScene("audio", () => new GameObject("SceneContext").AddComponent<AppFrames>());
        // What a screen does before play (TuneScreen.PrepareToPlay), once audio has started.
        Run(tune.AudioVideo.Startup());
        Run(tune.AudioVideo.Midi.Startup());
        Run(tune.AudioVideo.Instruments.Refresh(true));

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
    }
}
