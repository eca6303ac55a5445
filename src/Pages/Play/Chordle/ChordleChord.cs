/*
 * Groups a graded attempt's marks into chords for a Chordle round. Consecutive marks with the same
 * playable hash become repeated plays of one ChordleChord, and each play is a ChordleMark linked
 * to its prior and next repeat. A chord's beat span comes from the beats of its marks. The mark
 * that counts as current is chosen from the attempt's timer, so IsFuture, IsPast, IsActive and
 * GetCurrentMark change as playback moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using Lib.Behaviours;
using Pages.Play.Attempt;
using Veldetro.Core.Time;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle {
    public class ChordleMark : TransientObject {
        private GradedMark GradedMark { get; }
        public ChordleMark PriorRepeat { get; }
        public ChordleMark NextRepeat { get; private set; }

        public int Hash { get; }
        public long BeatNumber => GradedMark.ExpectedMark.BeatNumber;
        public List<GradedNote> GradedNotes { get; }
        public List<Veldetro.Core.Recording.PlayedNote> ExtraNotes => GradedMark.ExtraNotes;
        /// <summary>
        /// A play is correct once the hit count reaches the mark's note count.
        /// </summary>
        public bool IsCorrect => GradedMark.NotesHit >= GradedMark.NoteCount;

        public ChordleMark(KeySignature key, GradedMark mark, ChordleMark prior = null) : base(mark.Context) {
            GradedMark = mark;
            PriorRepeat = prior;
            // Links the repeats both ways, so a chain of plays can be walked forward or back.
            if (prior != null) { prior.NextRepeat = this; }
            Hash = mark.ExpectedMark.GetPlayableHash();
            GradedNotes = mark.GradedNotes.ToList();
            // The copy is sorted from lowest to highest semitone; AnswerNoteController uses
            // positions in this list as slot indices.
            GradedNotes.Sort((a, b) => a.ExpectedNote.Pitch.ToSemitoneNumber().CompareTo(b.ExpectedNote.Pitch.ToSemitoneNumber()));
        }

    }

    public class ChordleChord : TransientObject, IBeatSpan {
        public KeySignature KeySignature { get; }
        public int PlayCount => ChordleMarks.Count;
        /// <summary>
        /// The note list of the first play stands for the chord's notes.
        /// </summary>
        public List<GradedNote> SoundedNotes => ChordleMarks.First().GradedNotes;
        public long BeatNumber => ChordleMarks.Min(m => m.BeatNumber);
        public long LastBeat => ChordleMarks.Max(m => m.BeatNumber);
        /// <summary>
        /// Inclusive span: plays at beats 8 and 12 give a duration of 5.
        /// </summary>
        public long BeatDuration => LastBeat - BeatNumber + 1;
        public ChordleAttempt Attempt { get; }
        private List<ChordleMark> ChordleMarks { get; } = new();

        public ChordleMark MarkAtBeat(long beat) {
            int ind = MarkIndexOfBeat(beat);
            if (ind < 0 || ind >= ChordleMarks.Count)
                ZContexts.Warning(Log, "[MARK] beat {b} has index {i} but count is {count}", beat, ind, ChordleMarks.Count);
            return ChordleMarks[ind];
        }
        public long CurrentBeat => Attempt.Grade.Timer.CurrentBeatBounded;
        public bool IsActive => !IsFuture && !IsPast;
        public bool IsFuture => BeatNumber > CurrentBeat;
        /// <summary>
        /// A chord whose last play is at the current beat is still active; it only becomes past
        /// once the beat moves beyond it.
        /// </summary>
        public bool IsPast => LastBeat < CurrentBeat;
        public bool IsCorrect => ChordleMarks.All(m => m.IsCorrect);
        public ChordleMark GetCurrentMark() => MarkAtBeat(CurrentBeat);
        public int GetCurrentMarkIndex() => MarkIndexOfBeat(CurrentBeat);
        /// <summary>
        /// Beats at or before the first play map to 0; any later beat maps to the last play
        /// starting at or before it. With plays at 4, 8 and 12, beat 10 gives 1 and beat 20 gives
        /// 2; this relies on marks being added in beat order.
        /// </summary>
        public int MarkIndexOfBeat(long beat) {
            if (beat <= ChordleMarks.First().BeatNumber) return 0;
            return ChordleMarks.FindLastIndex(m => m.BeatNumber <= beat);
        }

        public int Hash { get; }

        public ChordleChord(KeySignature keySignature, GradedMark mark, ChordleAttempt attempt) : base(mark.Context) {
            KeySignature = keySignature;
            ChordleMarks.Add(new ChordleMark(keySignature, mark));
            Hash = mark.ExpectedMark.GetPlayableHash();
            Attempt = attempt;
        }

        public void AddGradedMark(GradedMark mark) {
            ChordleMarks.Add(new ChordleMark(KeySignature, mark, ChordleMarks.Last()));
        }
    }

    public class ChordleAttempt : TransientObject, IItemizable {
        /// <summary>
        /// The fourth row (index 3) is the hint row.
        /// </summary>
        public const int HintIndex = 3;

        /// <summary>
        /// AnswerController passes Items.Count as the index, so each row's id is its position.
        /// </summary>
        public string ItemId => AttemptIndex.ToString();
        public VisualTreeAsset Template { get; }
        public GradedAttempt Grade { get; }
        public ScoreChunk Chunk { get; }
        public List<ChordleChord> Chords { get; }
        public KeySignature StartingKeySignature { get; }
        public int AttemptIndex { get; }

        /// <summary>
        /// The attempt's sounding marks in beat order, a mark that repeats the chord before it
        /// counting as another play of that chord.
        /// </summary>
        public ChordleAttempt(ScoreChunk chunk, GradedAttempt attempt, VisualTreeAsset template, int attemptIndex) : base(attempt.Context) {
            Chunk = chunk;
            Grade = attempt;
            Template = template;
            AttemptIndex = attemptIndex;
            var part = attempt.ExpectedScorePart;
            StartingKeySignature = part.GetKeySignature(chunk.BeatNumber);
            Chords = new List<ChordleChord>();
            // Marks with no graded notes are skipped, and the rest are taken in beat order.
            foreach (var mark in attempt.AllMarks.Where(m => m.GradedNotes.Any()).OrderBy(m => m.ExpectedMark.BeatNumber)) {
                var last = Chords.LastOrDefault();
                // Only a mark repeating the immediately preceding chord joins it; the same chord
                // after a different one starts a new ChordleChord, whose key signature is taken at
                // its first mark's beat.
                if (last != null && last.Hash == mark.ExpectedMark.GetPlayableHash()) last.AddGradedMark(mark);
                else Chords.Add(new ChordleChord(part.GetKeySignature(mark.ExpectedMark.BeatNumber), mark, this));
            }
        }
    }
}
