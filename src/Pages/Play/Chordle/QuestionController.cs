/*
 * Shows the question row of a Chordle attempt. RenderData builds one QuestionNoteController per
 * chord from the note template. PlayAll plays those chords one after another under a cancellation
 * source that StopPlaying or a new PlayAll cancels.
 */
using System.Threading;
using Audio.Synths;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine;
using UnityEngine.UIElements;
using Zenject;

namespace Pages.Play.Chordle
{
    public class QuestionController : TuneUiController
    {
        private readonly ChordleAttempt _attempt;
        private readonly VisualTreeAsset _template;
        private readonly System.Collections.Generic.List<QuestionNoteController> _notes = new();

        private CancellationTokenSource _cancelPlay;

        public QuestionController(
            ChordleAttempt attempt,
            VisualElement root,
            VisualTreeAsset noteTemplate) : base(attempt.Context, root)
        {
            _attempt = attempt;
            _template = noteTemplate;
        }

        public void Update(decimal dt)
        {
            
        }

        public void StopPlaying()
        {
            if (_cancelPlay != null) _cancelPlay.Cancel();
            _cancelPlay = null;
        }

        public async UniTask PlayAll()
        {
            StopPlaying();

            // Each run keeps its own source in a local, so a run cancelled by a later PlayAll
            // still sees its own cancellation.
            var cancel = _cancelPlay = new CancellationTokenSource();

            foreach (var note in _notes)
            {
                // Stops between chords once disposed or cancelled; the chord in progress is handed
                // the same token.
                if (IsDisposed || cancel.IsCancellationRequested) break;
                
                await note.Play(cancel.Token);
            }

            // Clears the field only when no newer run has replaced it, so a finished old run
            // cannot drop the newer run's source.
            if (cancel == _cancelPlay) _cancelPlay = null;
        }
        
        

        public override void RenderData()
        {
            // Rebuilds the views; the controllers of an earlier render are released first.
            Root.RemoveAllChildren();
            foreach (var note in _notes) RemoveController(note);
            _notes.Clear();
            for (var i = 0; i < _attempt.Chords.Count; ++i)
            {
                var chord = _attempt.Chords[i];
                var inst = _template.Instantiate();
                _notes.Add(this.AddController(new QuestionNoteController(_attempt, chord, inst.contentContainer)));
                Root.Add(inst.contentContainer);

            }
        }
    }
}
