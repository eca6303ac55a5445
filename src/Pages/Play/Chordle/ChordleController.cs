/*
 * Drives one Chordle question. It builds the answer list, question and reveal controllers over the
 * same chunk, and plays the question audio at start, on replay and on each new attempt. Answers
 * are re-rendered on every grade update. Completion runs the reveal, then stops playback and sets
 * _isDone, which WaitUntilDone waits on.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using Lib.Behaviours;
using Pages.Play.Attempt;
using Veldetro.Core.Songs.Scores.Probabilities;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores.Segmentation;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle {
    public class ChordleController: TuneUiController {
        private bool _isDone;
        public ScoreChunk Chunk { get; }
        public ScoreSegment Segment { get; }
        private readonly Label _title;
        private readonly Label _subtitle;
        public QuestionController QuestionController { get; }
        public AnswerController AnswerController { get; }
        public RevealController RevealController{ get; }
        private readonly ChordlePrompt _ui;
        private readonly Button _replayButton;

        public ChordleAttempt CurrentAttempt => AnswerController.CurrentAttempt;

        public override void RenderData() {
            var options = CurrentAttempt.Grade.Options;
            _title.text = Segment.Section.ToString().ToProperTitle();
            // Staff 0 is labelled Right Hand; any other staff value is labelled Left Hand.
            _subtitle.text = $"{options.MeasureRange.GetDescription()}, " + (options.Staff == 0 ? "Right Hand" : "Left Hand");
        }

        public ChordleController(GradedAttempt attempt, ScoreSegment segment, ScoreChunk chunk, ChordlePrompt ui): base(attempt.Context, ui.Root) {
            Segment = segment;
            Chunk = chunk;
            _ui = ui;
            _title = Q<Label>("title");
            _subtitle = Q<Label>("subtitle");
            _replayButton = Q<Button>("replayButton");
            _replayButton.clicked += DoReplay;

            // The answer list must exist first, because the question and reveal controllers are
            // given its CurrentAttempt, which at this point is the first attempt.
            AnswerController = AddController(new AnswerController(Q<ListView>("answers"), Chunk, attempt, _ui.questionNoteTemplate));
            QuestionController = AddController(new QuestionController(AnswerController.CurrentAttempt, Q<VisualElement>("questionNotes"), _ui.questionNoteTemplate));
            RevealController = AddController(new RevealController(Chunk, AnswerController.CurrentAttempt, Q<VisualElement>("reveal"), _ui.questionNoteTemplate));
            ZContexts.Information(Log, "[CHORDLE] question begin {chunk}", chunk);
            // Playback is fire-and-forget so the constructor does not wait for the audio.
            QuestionController.PlayAll().Forget();
        }

        private void DoReplay() {
            QuestionController.PlayAll().Forget();
        }

        private CancellationTokenSource _playAudioCancellationTokenSource;
        public void AddAttempt(GradedAttempt attempt) {
            ZContexts.Information(Log, "[CHORDLE] next attempt");
            // A new attempt is added only to the answer list, and the question is played again.
            AnswerController.AddAttempt(attempt);
            QuestionController.PlayAll().Forget();
        }
        public async UniTask WaitUntilDone() {
            // Polls _isDone until OnComplete sets it.
            await UniTask.WaitUntil(() => _isDone);
        }

        /// <summary>
        /// Replays the question and refreshes the answers before the reveal, and stops it once the
        /// reveal is done (Next); WaitUntilDone resolves only after the reveal finishes.
        /// </summary>
        public async UniTask OnComplete() {
            QuestionController.PlayAll().Forget();
            AnswerController.RenderData();
            // Question playback keeps running during the reveal and is stopped only after the
            // reveal finishes.
            await RevealController.OnComplete();
            QuestionController.StopPlaying();
            _isDone = true;
        }

        public void OnGradeUpdated(Grader grader, IncrementalGrade incrementalGrade) {
            AnswerController.RenderData();
        }

        /// <summary>
        /// During the reveal, any key press stops the question audio and moves the reveal on;
        /// releases are ignored, and both paths return false.
        /// </summary>
        public bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes) {
            if (!pressed) return false;
            QuestionController.StopPlaying();
            RevealController.DoNext();
            return false;
        }

        public override void Dispose() {
            base.Dispose();
            // Unhooks the replay handler that the constructor attached.
            _replayButton.clicked -= DoReplay;
        }
    }
}
