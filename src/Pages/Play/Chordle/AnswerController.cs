/*
 * Shows a Chordle puzzle's attempts as rows of a list view, one row per ChordleAttempt and one
 * note controller per chord in that row. AnswerController appends attempts and puts in an extra
 * hint row when the list reaches the hint position. AnswerRowController rebuilds its note
 * controllers only when it is bound to a different attempt, and otherwise just refreshes them.
 * AnswerNoteController maps played notes to note slots, then picks each label's text and class by
 * comparing expected and answered pitches against the timer's current beat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Pages.Play.Attempt;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Segmentation;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle {
    public class AnswerController : ListController<ChordleAttempt, AnswerRowController> {
        private readonly VisualElement _root;
        private readonly VisualTreeAsset _noteTemplate;
        private readonly GradedAttempt _attempt;
        private readonly ScoreChunk _chunk;

        public AnswerController(ListView root, ScoreChunk chunk, GradedAttempt attempt, VisualTreeAsset noteTemplate)
            : base(attempt.Context, root) {
            _root = root;
            _attempt = attempt;
            _noteTemplate = noteTemplate;
            _chunk = chunk;
            AddAttempt(attempt);
        }

        /// <summary>
        /// The constructor always adds one item, so Items is never empty after construction.
        /// </summary>
        public ChordleAttempt CurrentAttempt => Items.Last();

        public ChordleAttempt AddAttempt(GradedAttempt attempt) {
            // With a hint chord and exactly HintIndex (3) rows, a hint row with index 3 is added
            // first and the new attempt gets index 4; both rows share the same graded attempt, and
            // the attempt row is returned.
            if (_chunk.ChordleChord != null && Items.Count == ChordleAttempt.HintIndex) {
                AddItem(new ChordleAttempt(_chunk, attempt, _noteTemplate, Items.Count));
            }
            return AddItem(new ChordleAttempt(_chunk, attempt, _noteTemplate, Items.Count));
        }

        protected override AnswerRowController CreateController(VisualElement container) {
            return new AnswerRowController(Context, container);
        }
    }

    public class AnswerNoteController: GradedNoteController {
        protected override string GetSuperscript() {
            // Shows which play of a repeated chord is current, e.g. "2/3" for the second of three
            // plays, since the mark index is zero-based; a chord played once gets no superscript.
            if (Chord.PlayCount > 1) {
                return $"{Chord.GetCurrentMarkIndex()+1}/{Chord.PlayCount}";
            }
            return null;
        }

        private readonly Dictionary<int, PlayedNote> _playedNotes = new();
        public AnswerNoteController(ChordleAttempt attempt, ChordleChord chord, VisualElement root) : base(attempt, chord, root) { }

        /// <summary>
        /// _playedNotes is rebuilt from the current mark before the base rendering runs, and the
        /// container class is set last.
        /// </summary>
        public override void RenderData() {
            RefreshPlayedNotes();
            base.RenderData();
            UpdateContainerClass();
        }

        public void Refresh() {
            RenderData();
        }

        private void UpdateContainerClass() {
            // The old state class is reset, then one of the future, correct or answering container
            // classes is added, chosen from where the chord lies relative to the current beat.
            ResetLabelClass(Root);
            if (Chord.IsFuture) {
                Root.AddToClassList(FutureContainerClass);
            } else if (Chord.IsPast) {
                // A past chord turns correct when every note of its plays was hit.
                Root.AddToClassList(Chord.IsCorrect ? CorrectClass : AnsweringContainerClass);
            } else {
                Root.AddToClassList(AnsweringContainerClass);
            }
        }

        /// <summary>
        /// Builds a slot index to played note map: each graded note that has a played note is keyed
        /// by its position in the pitch-sorted GradedNotes, and extra unmatched notes fill the
        /// lowest free slots in turn.
        /// </summary>
        private void RefreshPlayedNotes() {
            ChordleMark mark = Chord.GetCurrentMark();
            _playedNotes.Clear();
            foreach (var gradedNote in mark.GradedNotes) {
                if (gradedNote.PlayedNote == null) continue;
                int ind = mark.GradedNotes.IndexOf(gradedNote);
                if (ind < 0) {
                    ZContexts.Warning(Log, "[CHORDLE] graded notes does not contain the played note {played} {graded}", gradedNote, gradedNote.PlayedNote);
                    continue;
                }
                _playedNotes[ind] = gradedNote.PlayedNote;
            }

            // The while loop skips slots taken by matched notes and by earlier extras; e.g.
            // matched slots 0 and 2 with two extras put the extras in slots 1 and 3.
            int j = 0;
            foreach (var playedNote in mark.ExtraNotes) {
                while (_playedNotes.ContainsKey(j)) j++;
                _playedNotes[j] = playedNote;
            }

        }

        /// <summary>
        /// A hit shows the expected pitch; a miss shows whatever note landed in that slot, matched
        /// or extra; anything else gives null.
        /// </summary>
        private Veldetro.Core.Sounds.Notes.NotePitch GetAnswerPitch(int i, GradedNote note) {
            if (note.IsHit) return note.ExpectedNote.Pitch;
            if (note.IsMissed && _playedNotes.TryGetValue(i, out PlayedNote playedNote)) {
                return playedNote.Pitch;
            }
            return null;
        }

        protected override string GetNoteText(int i, GradedNote note) {
            // Before the note's beat, or with no answered pitch, the placeholder music-note symbol
            // is shown; with QuizIntervals on, missed notes show a scale-degree name in the
            // chord's key instead of a note name.
            if (CurrentBeat < note.ExpectedNote.BeatNumber) return Veldetro.Core.Songs.Unicode.MusicNote;
            var answeredPitch = GetAnswerPitch(i, note);
            if (answeredPitch == null) return Veldetro.Core.Songs.Unicode.MusicNote;
            return !QuizIntervals || note.IsHit
                ? Veldetro.Core.Sounds.Notes.NoteProperNames.ToNoteString(Chord.KeySignature.Scale.GetNoteProperName(answeredPitch.NoteName))
                : Chord.KeySignature.Scale.GetNoteDegreeName(answeredPitch.NoteName);
        }

        protected override void UpdateNoteLabel(int i, GradedNote note, Label label) {
            base.UpdateNoteLabel(i, note, label);
            string clazz = GetNoteClass(i, note);
            // Leaves the label alone if it already has the wanted class, so no reset happens.
            if (label.ClassListContains(clazz)) return;
            ResetLabelClass(label);
            label.AddToClassList(clazz);
        }


        private string GetNoteClass(int i, GradedNote note) {
            // Every note stays pending until the current beat passes the chord's first beat; a
            // miss whose answered note name matches the expected one counts as half correct, a
            // different name as incorrect, and a miss with no answer stays pending.
            if (CurrentBeat <= Chord.BeatNumber) return PendingClass;
            if (note.IsHit) return CorrectClass;
            if (note.IsMissed) {
                var answeredPitch = GetAnswerPitch(i, note);
                if (answeredPitch != null) {
                    return answeredPitch.NoteName == note.ExpectedNote.Pitch.NoteName
                        ? HalfCorrectClass : IncorrectClass;
                }
            }

            return PendingClass;
        }
    }

    /// <summary>
    /// _item records which attempt the row was last built for, which decides between refreshing and
    /// rebuilding.
    /// </summary>
    public class AnswerRowController : ListItemController<ChordleAttempt> {
        private ChordleAttempt _item;
        private readonly Label _hint;
        private readonly VisualElement _container;

        public override void RenderData() {
            var ending = ItemData?.Chunk.ChordleChord;
            if (_item == ItemData) {
                foreach (var control in GetControllers<AnswerNoteController>()) {
                    control.Refresh();
                }

                return;
            }
            // A new attempt bound to this row removes all old note controllers and their elements
            // before new ones are built.
            foreach (var control in GetControllers<AnswerNoteController>()) {
                control.Root.RemoveFromHierarchy();
                RemoveController(control);
            }
            if (ItemData != null) {
                // One note element per chord, instantiated from the attempt's template, in chord
                // order.
                for (int ci = 0; ci < ItemData.Chords.Count; ci++) {
                    var chord = ItemData.Chords[ci];
                    var answerNoteTemplate = ItemData.Template.Instantiate();
                    var answerController = AddController(new AnswerNoteController(ItemData, chord, answerNoteTemplate));
                    _container.Add(answerNoteTemplate);
                }
            }
            // Only the hint row shows the label with the chord name and hides the notes; other
            // rows do the reverse, and the text is set even when hidden.
            _hint.text = "Hint: " + ending?.ToChordName(true);
            var hintShowing = ending != null && ItemData?.AttemptIndex == ChordleAttempt.HintIndex;
            _hint.SetDisplayHidden(!hintShowing);
            _container.SetDisplayHidden(hintShowing);
            _item = ItemData;
        }

        /// <summary>
        /// The controller binds to the child named "root", takes the first Label as the hint, and
        /// starts with it hidden.
        /// </summary>
        public AnswerRowController(IZContext context, VisualElement root) : base(context, root.Q<VisualElement>("root")) {
            _hint = Q<Label>();
            _hint.style.display = DisplayStyle.None;
            _container = Q<VisualElement>("notes");
        }
    }
}
