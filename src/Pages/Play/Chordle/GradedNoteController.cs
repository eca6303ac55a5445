/*
 * Base for chord views whose notes come from graded marks. The key comes from the chord and the
 * note list from the chord's current mark. Each label shows the expected pitch as a scale degree,
 * or as a proper note name when QuizIntervals is false.
 */
using System.Collections.Generic;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores.Signatures;

using UnityEngine.UIElements;

namespace Pages.Play.Chordle
{
    public abstract class GradedNoteController : NoteController<GradedNote>
    {
        public ChordleChord Chord { get; }

        public override KeySignature KeySignature => Chord.KeySignature;

        public GradedNoteController(ChordleAttempt attempt, ChordleChord chord, VisualElement root)
            : base(attempt,root)
        {
            Chord = chord;
        }

        protected override string GetNoteText(int i, GradedNote note)
        {
            if (!QuizIntervals) return Veldetro.Core.Sounds.Notes.NoteProperNames.ToNoteString(Chord.KeySignature.Scale.GetNoteProperName(note.ExpectedNote.Pitch.NoteName));

            return Chord.KeySignature.Scale.GetNoteDegreeName(note.ExpectedNote.Pitch.NoteName);
        }
        
        
        protected override List<GradedNote> GetNotes() => Chord.GetCurrentMark().GradedNotes;
    }
}
