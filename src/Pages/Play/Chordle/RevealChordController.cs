/*
 * Displays one revealed pitch as a proper note name in the attempt's starting key and colours its
 * container by role. The container is primary when the pitch name matches the chunk's root note
 * (for a primary row) or bass note (for other rows). It is warning when the pitch lies outside the
 * scale, and secondary otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Collections;
using Lib.UI;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle
{
    public class RevealChordController : NoteController<NotePitch>
    {
        private readonly List<NotePitch> _pitches;
        
        public NotePitch Pitch => _pitches.First();

        public override KeySignature KeySignature { get; } 

        public bool HasPrimary { get; }
        public bool HasSecondary { get; }
        public bool IsWithinScale { get; }

        protected override bool QuizIntervals => false;

        public RevealChordController(ScoreChunk chunk, ChordleAttempt attempt, NotePitch pitch, VisualElement root, bool isPrimary) : base(attempt, root)
        {
            _pitches = new()
            {
                pitch
            };

            var key = attempt.StartingKeySignature;
            
            KeySignature = attempt.StartingKeySignature;

            // The comparison below uses note names only, so a match ignores octave; a null root or
            // bass note goes straight to the scale test.
            var rootNote = isPrimary ? chunk.Root?.RootNote : chunk.BassNote;

            HasPrimary = isPrimary;
            // Always the opposite of HasPrimary.
            HasSecondary = !isPrimary;
            IsWithinScale = key.Scale.NoteNames.Contains(Pitch.NoteName);
            
            if (rootNote != null && NoteProperNames.ToNoteName(rootNote.Value) == Pitch.NoteName)
            {
                Root.AddToClassList("primaryDarkBk");
            }
            else if (!IsWithinScale)
            {
                Root.AddToClassList("warnDarkBk");
            }
            else Root.AddToClassList("secondaryDarkBk");
        }

        protected override string GetNoteText(int i, NotePitch note) => GetNotePitchText(note);
        
        protected override List<NotePitch> GetNotes() => _pitches;
    }
}
