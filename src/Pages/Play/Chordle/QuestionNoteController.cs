/*
 * Displays one question chord and plays it through the prompt synth PlayCount times. While it
 * sounds, its container carries the playing class and the superscript shows a repeat counter.
 */
using System.Linq;
using System.Threading;
using Audio.Synths;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.UI;
using UnityEngine.UIElements;
using Zenject;

namespace Pages.Play.Chordle
{
    public class QuestionNoteController : GradedNoteController
    {
        private int? _repeatIndex;

        private PromptSynth MidiSynth => Tune.AudioVideo.Prompt;
        
        protected override string GetSuperscript()
        {
            if (Chord.PlayCount <= 1)
            {
                return null;
            }

            // The counter is one-based during a repeat and shows the total otherwise; with
            // PlayCount 3 it reads x2 while the second repeat sounds and x3 when idle.
            return $"x{_repeatIndex ?? Chord.PlayCount}";
        }

        public bool IsPlaying
        {
            get => Root.ClassListContains(PlayingContainerClass);
            set => Root.SetActiveClass(value, PlayingContainerClass, InactiveContainerClass);
        }

        private async UniTask PlayNotes(int repeatIdx, CancellationToken ct)
        {
            _repeatIndex = repeatIdx + 1;
            IsPlaying = true;
            // Re-rendered before the await so the counter is visible while the chord sounds.
            RenderData();

            if (MidiSynth != null)
            {
                // All sounded notes of the chord start together at the timer's current tempo.
                await MidiSynth.PlayNotesParallel(Attempt.Grade.Timer.CurrentTempo, ct, Chord.SoundedNotes.Select(n => n.ExpectedNote).ToArray());
            }
            else
            {
                ZContexts.Warning(Log, "[CHORDLE] no synth for prompt!");
            }

            _repeatIndex = null;
        }

        public QuestionNoteController(ChordleAttempt attempt, ChordleChord chord, VisualElement root) : base(
            attempt, chord, root)
        {
            IsPlaying = false;
        }

        public async UniTask Play(CancellationToken? ct = null)
        {
            IsPlaying = true;
            try
            {
                for (var i = 0; i < Chord.PlayCount; ++i)
                {
                    // Cancelling returns early; the reset below still runs.
                    if (ct?.IsCancellationRequested ?? false) return;
                    await PlayNotes(i, ct ?? CancellationToken.None);
                }
            }
            finally
            {
                // Runs on completion, cancellation or failure, returning the view to its idle
                // counter and inactive class.
                _repeatIndex = null;
                IsPlaying = false;
                RenderData();
            }
        }
    }
}
