/*
 * Hosts the Chordle game on a play page. It owns at most one ChordleController and forwards frame
 * updates, note presses, grade updates and renders to it; each of these calls does nothing while
 * no controller exists. BeginAttempt decides, per chunk, whether to keep the current controller
 * and add the attempt to it, or to complete it and build a new one. EndAttempt and HidePrompt
 * complete or dispose the controller and drop it. ShowPrompt waits for the game to finish, so
 * BeginAttempt must have created a controller first.
 */
using System;
using System.Threading.Tasks;
using Audio.Midi.VirtualKeyboard;
using Audio.Synths;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Prompts;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UIElements;
using Zenject;
using DisplayStyle = UnityEngine.UIElements.DisplayStyle;

namespace Pages.Play.Chordle
{
    public class ChordlePrompt : TuneUiBehaviour, IPlayPrompt,IHandleNotePress
    {
        
        [SerializeField]
        internal VisualTreeAsset questionNoteTemplate;
        
        [SerializeField]
        internal VisualTreeAsset answerRowTemplate;

        private ChordleController _chordle;

        /// <summary>
        /// True from the moment BeginAttempt builds a controller until EndAttempt or HidePrompt
        /// drops it.
        /// </summary>
        public bool IsActive => _chordle != null;

        public string ScreenName => "Chordle";

        public Veldetro.Core.Songs.Scores.Segmentation.ScoreChunk Chunk => _chordle?.Chunk;

        public VirtualKeyboardUI VirtualKeyboardUI { get; private set; }
        

        /// <summary>
        /// Zenject calls this injection method to hand in the on-screen keyboard.
        /// </summary>
        [Inject]
        public void Constructor([Inject] VirtualKeyboardUI virtualKeyboardUI)
        {
            VirtualKeyboardUI = virtualKeyboardUI;
        }

        protected override void Update()
        {
            base.Update();
            
            _chordle?.QuestionController.Update((decimal)Time.deltaTime);
        }

        public bool OnNotePressRelease(Veldetro.Core.Recording.PlayedNote note, bool pressed,
            params Veldetro.Core.Recording.PlayedNote[] pressedNotes)
        {
            // Returns false when no game is running.
            return _chordle?.OnNotePressRelease(note, pressed, pressedNotes) ?? false;
        }

        public void OnGradeUpdated(Grader grader, IncrementalGrade incrementalGrade)
        {
            _chordle?.OnGradeUpdated(grader, incrementalGrade);
        }
        
        protected override void RenderData()
        {
            base.RenderData();
            _chordle?.RenderData();
        }

        public async UniTask EndAttempt(Grader grader,
            Veldetro.Core.Grading.Graded.GradedAttempt attempt)
        {
            // Completion is awaited before Dispose, and the field is cleared afterwards so
            // IsActive turns false.
            if (_chordle != null) await _chordle.OnComplete();
            _chordle?.Dispose();
            _chordle = null;
        }

        public async UniTask BeginAttempt(Grader grader, Veldetro.Core.Grading.Graded.GradedAttempt attempt, Veldetro.Core.Songs.Scores.Segmentation.ScoreChunk chunk)
        {
            // A null chunk ends the game: the current controller is completed, then HidePrompt
            // marks the page hidden and disposes it.
            if (chunk == null)
            {
                if (_chordle != null) await _chordle.OnComplete();
                HidePrompt(); // clear first
                return;
            }
            
            // With the same staff and the same chunk id, the existing controller keeps its board
            // and only gains this attempt; ShouldClearScreen returns false only when a controller
            // exists, so _chordle is non-null here.
            if (!ShouldClearScreen(chunk, attempt))
            {
                await Activate();
                _chordle.AddAttempt(attempt);
                return;
            }
            
            // clear previous
            if (_chordle != null) await _chordle.OnComplete();
            
            
            // Chunk still reads the old controller at this point, so the log pairs the new chunk
            // id with the previous one, or with null on a first load.
            ZContexts.Information(Log, "[CHORDLE] load prompt {chunk} v {c2}",
                chunk.Id, Chunk?.Id);

            await Activate();
            _chordle?.Dispose();
            _chordle = new ChordleController(attempt, chunk.Segment, chunk, this);
            _chordle.IsVisible = true;
        }

        public async Task ShowPrompt(Grader grader)
        {
            await Activate();
            await _chordle.WaitUntilDone();
        }

        private bool ShouldClearScreen(Veldetro.Core.Songs.Scores.Segmentation.ScoreChunk chunk,
            Veldetro.Core.Grading.Graded.GradedAttempt attempt)
        {
            // A screen is kept only when the current attempt uses the same staff option and the
            // chunk id matches; for example, the same staff with chunk ids 4 and then 5 clears, a
            // different staff clears, and no controller clears.
            if (_chordle != null)
            {
                if (Equals(attempt.Options.Staff, _chordle.CurrentAttempt.Grade.Options.Staff))
                {
                    return !chunk.Id.Equals(_chordle.Chunk.Id);
                }
            }

            return true;
        }


        public void HidePrompt()
        {
            // The page is marked hidden even when no game exists.
            IsHidden = true;
            if (_chordle == null) return;
            ZContexts.Information(Log, "[CHORDLE] hide/destroy");
            _chordle.Dispose();
            _chordle = null;
        }

        protected override void InflateUI()
        {
           
        }
    }
}
