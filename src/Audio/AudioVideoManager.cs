using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Audio.Instruments;
using Audio.Midi;
using Audio.Synths;
using Audio.Unity.Microphones;
using Audio.Unity.Speakers;
using Audio.Unity.Video;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;

namespace Audio
{
    /// <summary>
    /// The app's sound and devices: MIDI, the instruments played on it, microphones and the synth
    /// that sounds prompts. MIDI input is read from the device on a background loop and handed on
    /// in each frame's Update.
    /// </summary>
    public class AudioVideoManager : LogicBase
    {
        private const int MidiPollMs = 2;
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private readonly MicrophoneManager _microphones;

        public readonly TuneUnity Tune;
        public MidiManager Midi { get; }
        public InstrumentsManager Instruments { get; }
        public IMicrophoneManager Microphones => _microphones;
        /// <summary>
        /// Speakers and cameras are not managed, so their account tabs are left out.
        /// </summary>
        public ISpeakerManager Speakers => null;
        public IVideoManager Video => null;
        /// <summary>
        /// Null until Ready, and when no synth is defined for the piano.
        /// </summary>
        public PromptSynth Prompt { get; private set; }

        public AudioVideoManager(TuneUnity tune) : base(tune)
        {
            Tune = tune;
            Midi = new MidiManager(this);
            Instruments = new InstrumentsManager(this);
            _microphones = new MicrophoneManager(this);
        }

        public async UniTask Startup()
        {
            await _microphones.Startup();
            _ = Task.Run(() => PollMidi(_stop.Token));
        }

        public async UniTask Ready()
        {
            var piano = Context.GetRequiredService<IDefineSynths>().DefaultForInstrumentCategory(InstrumentCategory.Piano);
            if (piano != null) Prompt = new PromptSynth(await Synthesizer.CreateSynth(Tune, "prompt", piano));
        }

        /// <summary>
        /// Once MIDI has started: instruments follow the inputs, then the inputs hand on what came in.
        /// </summary>
        public void Update()
        {
            if (!Midi.IsStarted) return;
            Instruments.Refresh(false).Forget();
            Midi.Update().Forget();
        }

        private async Task PollMidi(CancellationToken ct)
        {
            var clock = Stopwatch.StartNew();
            while (!ct.IsCancellationRequested)
            {
                var elapsed = clock.Elapsed.TotalMilliseconds;
                clock.Restart();
                try
                {
                    if (Midi.IsStarted && Midi.BackgroundUpdate(elapsed)) continue;
                }
                catch (Exception ex)
                {
                    ZContexts.Error(Log, ex, "[MIDI] background read failed");
                }
                await Task.Delay(MidiPollMs, ct).ContinueWith(_ => { });
            }
        }

        public override void Dispose()
        {
            _stop.Cancel();
            Midi.Dispose();
            Prompt?.Dispose();
            _microphones.Dispose();
            base.Dispose();
        }
    }
}
