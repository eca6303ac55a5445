using System;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Songs.Seeds.Stubs.Chunkers;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    /// <summary>
    /// A run of marks for both hands under one chord: the primary (treble) and secondary (bass)
    /// marks at each step, and the same marks in reverse order for a hand moving the other way.
    /// </summary>
    public class ChunkStub
    {
        public MarkStub[] PrimaryNotes { get; }
        public MarkStub[] SecondaryNotes { get; }
        public MarkStub[] PrimaryNotesRev { get; }
        public MarkStub[] SecondaryNotesRev { get; }

        public KeyedChord Chord { get; set; }
        public KeyedChord Bass { get; set; }

        /// <summary>Where the chunk starts in its segment; set when the segment takes it.</summary>
        public long BeatNumber { get; set; }
        public long BeatDuration { get; set; }

        public int Size => PrimaryNotes.Length;

        public ChunkStub(MarkStub[] primary, MarkStub[] secondary, MarkStub[] primaryRev, MarkStub[] secondaryRev)
        {
            PrimaryNotes = primary;
            SecondaryNotes = secondary;
            PrimaryNotesRev = primaryRev;
            SecondaryNotesRev = secondaryRev;
        }

        /// <summary>
        /// One mark per group of scale notes for each hand, fingered by the pattern; the run starts
        /// in the given octave (middle by default) and each note lasts dur, or the segment's
        /// default when none is given.
        /// </summary>
        public ChunkStub(ScaleNote[][] primary, ScaleNote[][] secondary, IFingeringPattern fingering, int? dur = null, ushort? octaveNum = null)
            : this(ToMarks(primary, false, fingering, dur, octaveNum), ToMarks(secondary, true, fingering, dur, octaveNum))
        {
        }

        private ChunkStub(MarkStub[] primary, MarkStub[] secondary)
            : this(primary, secondary, Enumerable.Reverse(primary).ToArray(), Enumerable.Reverse(secondary).ToArray())
        {
        }

        private static MarkStub[] ToMarks(ScaleNote[][] groups, bool leftHand, IFingeringPattern fingering, int? dur, ushort? octaveNum) =>
            groups.Select(g => new MarkStub(g.Where(n => !n.IsRest)
                .Select(n => new NoteStub(n.Key, n.ToPitch(octaveNum ?? Octave.Middle.Number), dur ?? 0, fingering?.GetFinger(n, leftHand) ?? FingerNumber.None))
                .ToArray()).ForDuration(dur ?? 0)).ToArray();

        /// <summary>
        /// The two hands' lines for a run of notes: the primary as given, the secondary the given
        /// octaves and scale steps away. In contrary motion the secondary runs backwards, so the
        /// hands move apart from (or towards) each other.
        /// </summary>
        public static (ScaleNote[] primary, ScaleNote[] secondary) GetPrimarySecondary(ScaleNote[] notes, bool desc, bool contrary, int octaveOffset, int spacing)
        {
            var secondary = notes.Select(n => n.Shift(spacing, octaveOffset));
            return (notes, (contrary ? Enumerable.Reverse(secondary) : secondary).ToArray());
        }

        /// <summary>The chord held in the primary hand, its root octaves lower in the secondary.</summary>
        public static ChunkStub ForChord(KeyedChord chord, int? dur, int octaveOffset)
        {
            var root = new NotePitch(null, chord.Root, Octave.Middle.Number);
            var tones = chord.Interval.ToSemitones().Select(s => new NoteStub(chord.KeySignature, NotePitch.FromSemitoneNumber(null, (short)(root.ToSemitoneNumber() + s)), dur ?? 0));
            var bass = new NoteStub(chord.KeySignature, NotePitch.FromSemitoneNumber(null, (short)(root.ToSemitoneNumber() + 12 * octaveOffset)), dur ?? 0);
            return new ChunkStub(new[] { new MarkStub(tones.ToArray()) }, new[] { new MarkStub(bass) }) { Chord = chord };
        }

        /// <summary>The primary marks, those without a duration given the default.</summary>
        public MarkStub[] GetPrimaryMarks(long defaultDuration) => WithDuration(PrimaryNotes, defaultDuration);

        /// <summary>The secondary marks (reversed for contrary motion), those without a duration given the default.</summary>
        public MarkStub[] GetSecondaryMarks(long defaultDuration, bool isContrary) =>
            WithDuration(isContrary ? SecondaryNotesRev : SecondaryNotes, defaultDuration);

        private static MarkStub[] WithDuration(MarkStub[] marks, long duration) =>
            marks.Select(m => m.Duration > 0 ? m : m.ForDuration(duration)).ToArray();

        public ChunkStub[] CreateGroups(Chunker chunker) => chunker.CreateGroups(this);

        /// <summary>Beams the marks together in runs of the size; a mark left alone at the end keeps no beam.</summary>
        public static void BeamGroup(int size, params IMarkStub[] marks)
        {
            foreach (var group in marks.Chunk(size).Where(g => g.Length > 1))
            {
                for (var i = 0; i < group.Length; i++)
                {
                    var beams = new BeamFlags();
                    beams.SetBeam(i == 0 ? BeamFlag.Begin : i == group.Length - 1 ? BeamFlag.End : BeamFlag.Continue);
                    group[i].Beams = beams;
                }
            }
        }

        public override string ToString() => $"<Chunk @{BeatNumber}+{BeatDuration} {Chord} x{Size}>";
    }
}
