/*
 * Tracks held notes by semitone with the time each was pressed, measured on a stopwatch started at
 * construction, and turns them into score marks. GetMarks places each note at a beat relative to
 * the earliest press and lets it last until now; GetChord approximates a keyed chord from those
 * marks in the current key signature, and GetDescription chooses between note names and the chord.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords
{
    public class NoteTracker : TransientObject
    {
        private readonly TimeSignature _timeSignature = new TimeSignature();
        private readonly ushort _qnpm = 120;
        private readonly long _divisions = 4;
        private Stopwatch _stopwatch = Stopwatch.StartNew();
        private Dictionary<short, long> _pressedNotes = new Dictionary<short, long>();
        public KeySignature KeySignature { get; set; } = new KeySignature(NoteProperName.C, SongKeyMode.Major);

        public List<NotePitch> NotePitches => _pressedNotes.Keys
            .Select(st => NotePitch.FromSemitoneNumber(Context, st))
            .ToList();

        public NoteTracker(IZContext context) : base(context)
        {
        }

        public void OnNotePressed(short semitone)
        {
            // Pressing an already held note resets its press time.
            _pressedNotes[semitone] = _stopwatch.ElapsedMilliseconds;
        }

        public void OnNoteReleased(short semitone)
        {
            _pressedNotes.Remove(semitone);
        }

        private List<Mark> GetMarks()
        {
            var ret = new List<Mark>();

            if (!_pressedNotes.Any())
            {
                return ret;
            }

            // Example: presses at 1000 ms and 1500 ms with now at 2000 ms give offsets of 0 s and
            // 0.5 s and a last beat computed from 1.0 s, using _qnpm 120 and _divisions 4.
            var first = _pressedNotes.Values.Min();
            var now = _stopwatch.ElapsedMilliseconds;
            var lastBeat = ScoreTempo.GetBeatNumber(
                (decimal) (((now - first) / 1000d)),
                _qnpm,
                _divisions
            );

            foreach (var st in _pressedNotes.Keys)
            {
                var beat = ScoreTempo.GetBeatNumber(
                    (decimal) (((_pressedNotes[st] - first) / 1000d)),
                    _qnpm,
                    _divisions
                );
                // Each note's duration runs from its own beat to the beat of the current time.
                var duration = lastBeat - beat;
                var pitch = NotePitch.FromSemitoneNumber(Context, st);
                ret.Add(new Mark
                {
                    Id = beat,
                    Notes = new List<Note>
                    {
                        pitch.ToNote(KeySignature, beat, duration)
                    }
                });
            }

            return ret;
        }

        public KeyedChord GetChord()
        {
            return ChordMarks.ApproximateChord(KeySignature, GetMarks().ToArray())?.Chord;
        }

        public string GetDescription()
        {
            if (!_pressedNotes.Any())
            {
                return "";
            }

            // One or two notes are shown as their symbols joined by +, three or more as the chord
            // name, or empty when no chord is found.
            if (_pressedNotes.Count <= 2)
            {
                return string.Join(" + ", GetMarks().SelectMany(m => m.Notes).Select(n => n.NoteUnicode));
            }

            return GetChord()?.ToString() ?? "";
        }

        public override void Dispose()
        {
            _stopwatch.Stop();
            base.Dispose();
        }
    }
}
