/*
 * Shared base for a chord's row of up to five note labels and a superscript, all looked up by
 * name. RenderData takes the notes from the subclass through GetNotes, fills one label per note
 * with GetNoteText and hides the rest. It then shows or hides the superscript according to
 * GetSuperscript. The class constants name the background style classes that subclasses apply, and
 * ResetLabelClass strips all of them from an element.
 */
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle
{
    public abstract class NoteController<TNote> : TuneUiController
    {
        protected static readonly string PlayingContainerClass = "secondaryDarkBk";
        protected static readonly string InactiveContainerClass = "grayDarkBk";
        protected static readonly string AnsweringContainerClass = "grayDarkBk";
        protected static readonly string FutureContainerClass = "grayLightBk";
        
        protected static readonly string CorrectClass = "successLightBk";
        protected static readonly string HalfCorrectClass = "warnLightBk";
        protected static readonly string IncorrectClass = "errorLightBk";
        protected static readonly string PendingClass = "grayLightBk";

        /// <summary>
        /// Lists one style class per constant; grayDarkBk and grayLightBk each appear twice, and
        /// ResetLabelClass removes the duplicates with Distinct.
        /// </summary>
        protected static readonly string[] AllClasses = new[]
        {
            PlayingContainerClass,
            InactiveContainerClass,
            AnsweringContainerClass,
            FutureContainerClass,
            CorrectClass,
            HalfCorrectClass,
            IncorrectClass,
            PendingClass
        };

        protected readonly ChordleAttempt Attempt;
        protected readonly Label[] Labels;

        protected readonly Label Superscript;

        public abstract KeySignature KeySignature { get; }

        /// <summary>
        /// Beat position taken from the bounded value of the attempt's grading timer.
        /// </summary>
        protected long CurrentBeat => Attempt.Grade.Timer.CurrentBeatBounded;

        protected virtual string GetSuperscript() => null;
        protected abstract string GetNoteText(int i, TNote note);

        protected virtual void UpdateNoteLabel(int i, TNote note, Label label)
        {
            label.text = GetNoteText(i, note);
        }
        
        /// <summary>
        /// True shows scale degrees relative to KeySignature; false shows proper note names.
        /// </summary>
        protected virtual bool QuizIntervals => true;
        
        protected abstract List<TNote> GetNotes();

        protected void ResetLabelClass(VisualElement label)
        {
            foreach (var i in AllClasses.Distinct().ToList()) label.RemoveFromClassList(i);
        }
        public override void RenderData()
        {
            UpdateLabels();
        }

        protected string GetNotePitchText(NotePitch pitch)
        {
            if (!QuizIntervals) return NoteProperNames.ToNoteString(KeySignature.Scale.GetNoteProperName(pitch.NoteName));
            return KeySignature.Scale.GetNoteDegreeName(pitch.NoteName);
        }

        /// <summary>
        /// The base controller gets the child named "chord" of the given element as its root.
        /// </summary>
        protected NoteController(ChordleAttempt attempt, VisualElement root) : base(attempt.Context, root.Q("chord"))
        {
            Attempt = attempt;

            Labels = new[]
            {
                this.Q<Label>("note1"),
                this.Q<Label>("note2"),
                this.Q<Label>("note3"),
                this.Q<Label>("note4"),
                this.Q<Label>("note5"),
            };

            Superscript = this.Q<Label>("superscript");
            
            // Each label starts without any of the background classes.
            foreach (var label in Labels)
            {
                ResetLabelClass(label);
            }
        }

        private void UpdateLabels()
        {
            var notes = GetNotes();
            
            for (var i = 0; i < Labels.Length; ++i)
            {
                // Labels past the note count are hidden; for example, three notes show labels 0 to
                // 2 and hide 3 and 4, and notes beyond the fifth are never shown.
                if (i >= notes.Count)
                {
                    Labels[i].style.display = DisplayStyle.None;
                    continue;
                }
                
                UpdateNoteLabel(i, notes[i], Labels[i]);
                Labels[i].style.display = DisplayStyle.Flex;
            }

            var sup = GetSuperscript();
            // A non-null value is wrapped in rich-text sup tags; null empties the label and hides
            // it.
            Superscript.text = sup == null ? "" : $"<sup>{sup}</sup>";

            Superscript.style.display = sup == null ? DisplayStyle.None : DisplayStyle.Flex;
        }
    }
}
