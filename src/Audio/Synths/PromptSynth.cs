using System;
using System.Linq;
using System.Threading;
using Cysharp.Threading.Tasks;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using UnityEngine;

namespace Audio.Synths
{
    /// <summary>
    /// Sounds what a prompt asks for, on its synthesizer.
    /// </summary>
    public class PromptSynth : IDisposable
    {
        private const int Velocity = 100;
        public readonly Synthesizer Synth;

        public PromptSynth(Synthesizer synth)
        {
            Synth = synth;
        }

        /// <summary>
        /// The notes start together, each held for its length at the tempo; a cancel releases them
        /// at once.
        /// </summary>
        public UniTask PlayNotesParallel(ScoreTempo tempo, CancellationToken ct, params Note[] notes) =>
            UniTask.WhenAll(notes.Select(n => PlayNote(tempo, n, ct)));

        private async UniTask PlayNote(ScoreTempo tempo, Note note, CancellationToken ct)
        {
            var pitch = note.Pitch.ToSemitoneNumber();
            var end = Time.time + (float)tempo.GetTimeDuration(note.BeatDuration);
            Synth.PressNote(pitch, 0, Velocity);
            await UniTask.WaitUntil(() => ct.IsCancellationRequested || Time.time >= end);
            Synth.ReleaseNote(pitch, 0);
        }

        public void Dispose() => Synth.Dispose();
    }
}
