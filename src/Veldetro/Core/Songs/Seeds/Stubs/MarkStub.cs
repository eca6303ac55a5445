using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    /// <summary>
    /// What a staff stub writes as one mark: notes that start together, for a duration in the
    /// segment's divisions. A mark without notes is a rest.
    /// </summary>
    public interface IMarkStub
    {
        List<NoteStub> Notes { get; }
        long Duration { get; set; }
        BeamFlags Beams { get; set; }
        ClefSign? Clef { get; set; }
    }

    public class MarkStub : IMarkStub
    {
        public List<NoteStub> Notes { get; }
        public long Duration { get; set; }
        public BeamFlags Beams { get; set; }
        public ClefSign? Clef { get; set; }

        /// <summary>Lasts as long as its longest note.</summary>
        public MarkStub(params NoteStub[] notes)
        {
            Notes = notes.ToList();
            Duration = notes.Select(n => n.Duration).DefaultIfEmpty(0).Max();
        }

        /// <summary>Sets the mark's duration, and that of its notes that have none yet.</summary>
        public MarkStub ForDuration(long duration)
        {
            Duration = duration;
            foreach (var note in Notes.Where(n => n.Duration <= 0)) note.Duration = duration;
            return this;
        }
    }

    /// <summary>One note of a mark, spelled for its key; it can also stand alone as a mark.</summary>
    public class NoteStub : IMarkStub
    {
        public NotePitch Pitch { get; }
        public NoteLetter NoteLetter { get; }
        public ushort NoteOctave { get; }
        public AccidentalSymbol Accidental { get; }
        public FingerNumber Fingering { get; }
        public long Duration { get; set; }
        public BeamFlags Beams { get; set; }
        public ClefSign? Clef { get; set; }
        public ChunkStub Chunk { get; set; }
        public List<NoteStub> Notes => new() { this };

        public NoteStub(KeySignature key, NotePitch pitch, long duration = 0, FingerNumber fingering = FingerNumber.None)
        {
            var note = pitch.ToNote(key, 0, duration);
            Pitch = pitch;
            NoteLetter = note.NoteLetter;
            NoteOctave = note.NoteOctave;
            Accidental = note.Accidental;
            Duration = duration;
            Fingering = fingering;
        }
    }

    public static class Notes
    {
        /// <summary>The notes whose pitch sounds more than once among them.</summary>
        public static IEnumerable<NoteStub> GetDuplicateNotes(IEnumerable<NoteStub> notes) =>
            notes.Where(n => n.Pitch != null).GroupBy(n => n.Pitch.ToSemitoneNumber()).Where(g => g.Count() > 1).SelectMany(g => g);
    }
}
