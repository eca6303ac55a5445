/*
 * Holds one staff's marks in order, together with their running total duration, and writes them
 * into a Staff model as measures, marks and notes. AddMarks builds the list up; AddToStaff walks
 * it from a start beat. It opens a new measure whenever a mark ends at or past the current
 * measure's length. Marks with no notes become rests placed by the clef, and stemmed notes take
 * their stem direction from the clef. The result is the end beat of the final measure rather than
 * that of the last mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    public class StaffStub
    {
        public List<IMarkStub> Marks { get; }
        public ClefSign Clef { get; }

        public long BeatDuration { get; set; }

        public StaffStub(ClefSign clef, params IMarkStub[] marks)
        {
            Marks = marks.ToList();

            Clef = clef;
        }

        public void AddMarks(params IMarkStub[] marks)
        {
            foreach (var mark in marks)
            {
                // Checked for every mark, but true only while the list is empty, so only the first
                // mark ever added carries the staff's clef.
                if (Marks.Any() == false)
                {
                    mark.Clef = Clef;
                }

                Marks.Add(mark);

                BeatDuration += mark.Duration;
            }
        }

        private Measure CreateMeasure(Staff staff, long beatNum, SegmentStub segmentStub, ScorePartStub stub)
        {
            var measure = staff.CreateChildModelId<Measure, long>(staff.Measures.Count);

            // Only a staff's very first measure gets a left bar line; later measures rely on the
            // right bar of the one before.
            if (staff.Measures.Count == 0)
            {
                measure.BarStyleLeft = MeasureBarStyle.Light;
            }

            measure.BarStyleRight = MeasureBarStyle.Light;

            measure.BeatNumber = beatNum;

            staff.Measures.Add(measure);

            return measure;
        }

        public long AddToStaff(Staff staff, ScoreSegment segment, ScorePartStub stub, SegmentStub segmentStub, long beatNum)
        {
            var measure = CreateMeasure(staff, beatNum, segmentStub, stub);

            for (var i = 0; i < Marks.Count; i++)
            {
                var mark = Marks[i];

                // The end is read from the current measure's tempo, so a measure's length comes
                // from the tempo in effect and not from the marks.
                var measEnd = measure.BeatNumber + measure.Tempo.MeasureBeatDuration;

                var newMark = measure.CreateChildModelId<Mark, long>(beatNum);

                // A mark without its own beams borrows those of its first note that has any.
                newMark.Beams = mark.Beams ?? mark.Notes.FirstOrDefault(n => n.Beams != null)?.Beams;
                newMark.Clef = mark.Clef == null ? null : new MusicClef(mark.Clef.Value);

                // A mark with no notes becomes one rest note lasting the mark's duration. It is
                // drawn at the rest octave and middle letter of the clef in effect.
                if (mark.Notes.Any() == false)
                {
                    var restNote = newMark.CreateChildModelId<Note, long>(0);

                    restNote.BeatDuration = mark.Duration;
                    restNote.BeatFragment = BeatFragments.FromMilliBeats(restNote.BeatDuration, segmentStub.Divisions);
                    restNote.Flags |= NoteFlag.Rest;

                    var restClef = staff.GetClefAtBeat(restNote.BeatNumber);

                    restNote.NoteOctave = restClef.Sign.GetStaffRestOctave();
                    restNote.NoteLetter = restClef.Sign.GetStaffMiddleLetter();

                    newMark.Notes.Add(restNote);
                }
                else
                {
                    foreach (var noteStub in mark.Notes)
                    {
                        var note = newMark.CreateChildModelId<Note, long>(newMark.Notes.Count);

                        // A note with zero or negative duration takes the mark's BeatDuration
                        // instead.
                        note.BeatDuration = noteStub.Duration <= 0 ? newMark.BeatDuration : noteStub.Duration;
                        note.BeatFragment = new EngravedNoteLength(note.BeatDuration, segmentStub.Divisions).BeatFragment;

                        note.NoteLetter = noteStub.NoteLetter;
                        note.NoteOctave = noteStub.NoteOctave;
                        note.Accidental = noteStub.Accidental;
                        note.Fingering = noteStub.Fingering;

                        // Only note lengths that are drawn with a stem get a stem flag, and the
                        // clef decides up or down for each note.
                        if (BeatFragments.HasStem(note.BeatFragment))
                        {
                            var clef = staff.GetClefAtBeat(beatNum);

                            note.Flags |= clef.Sign.IsStemDownByDefault(note) ? NoteFlag.StemDown : NoteFlag.StemUp;
                        }

                        newMark.Notes.Add(note);
                    }
                }

                measure.Marks.Add(newMark);

                beatNum += newMark.BeatDuration;

                // beatNum has already moved on, but a mark that adds no time would leave the walk
                // stuck, so it is rejected here.
                if (newMark.BeatDuration <= 0)
                {
                    throw new ArgumentException($"Mark does not have beat duration {newMark}");
                }

                // Stopping at the last mark keeps an empty measure from being opened after it.
                if (i >= (Marks.Count - 1))
                {
                    break;
                }

                // Marks are not split across measures. In a measure from 0 to 16, marks of 12 and
                // 8 end at 12 and 20. The second mark stays whole, and the next measure opens at
                // 20.
                if (beatNum >= measEnd)
                {
                    measure = CreateMeasure(staff, beatNum, segmentStub, stub);
                }
            }

            // Returns the end of the final measure even if its marks stop short, so both staves
            // report measure boundaries.
            return measure.BeatNumber + measure.Tempo.MeasureBeatDuration;
        }


    }
}
