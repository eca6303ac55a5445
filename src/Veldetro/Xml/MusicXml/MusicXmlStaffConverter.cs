/*
 * Converts one staff's MusicXML notes and barlines into score measures, marks and notes, and
 * tracks ties and clef changes along the way. The part converter drives it and owns the beat
 * counter, which this class only reads through CurrentBeat. Callers add notes with AddMeasureNote
 * and apply barlines, call FinalizeCurrentMeasure at each measure end, and call FinalizeStaff once
 * at the end. Marks are cached per beat and voice, so chord notes and later voices at the same
 * beat reuse or join existing marks. Voices are ranked by average pitch once, at construction, and
 * that ranking later picks stem directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Exceptions;
using Veldetro.Core.Engraving;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Generated;
using Mark = Veldetro.Core.Songs.Scores.Mark;
using Measure = Veldetro.Core.Songs.Scores.Measure;
using Note = Veldetro.Core.Songs.Scores.Note;
using Staff = Veldetro.Core.Songs.Scores.Staff;
using Octave = Veldetro.Core.Sounds.Notes.Octave;

namespace Veldetro.Xml.MusicXml {
    public class MusicXmlStaffConverter : IZ.Core.Contexts.LogicBase {
        /// <summary>
        /// Shared with note and mark helpers; ties still open on a mark are finished when the next
        /// mark is created and when the staff is finalized.
        /// </summary>
        private readonly OpenTies _ties;

        //MusicXml doesn't support multiple staff per-part, so we assume
        // each staff has a separate Id.
        public Staff Staff { get; }
        /// <summary>
        /// Null until the first measure is added; new measures are always appended, so the last one
        /// is the current one.
        /// </summary>
        public Measure CurrentMeasure => Staff.Measures.LastOrDefault();
        /// <summary>
        /// The most recent mark returned by AddMark; chord notes attach to it instead of creating a
        /// new mark.
        /// </summary>
        public Mark CurrentMark { get; private set; }

        private readonly MusicXmlPartConverter _partConverter;
        private ScoreImport Import => _partConverter.ScoreConverter.Imported;
        public long CurrentBeat => _partConverter.CurrentBeat;

        /// <summary>
        /// Beat, then voice, to mark, so each voice gets at most one mark per beat.
        /// </summary>
        private readonly Dictionary<long, Dictionary<ushort, Mark>> _marks = new Dictionary<long, Dictionary<ushort, Mark>>();
        /// <summary>
        /// Clef changes keyed by beat; they are only attached to marks in FinalizeStaff.
        /// </summary>
        private readonly Dictionary<long, MusicClef> _clefs = new Dictionary<long, MusicClef>();

        private readonly List<ushort> _voiceOrder;
        /// <summary>
        /// Stays 1 when the staff has no pitched notes; otherwise it becomes the first voice in
        /// _voiceOrder.
        /// </summary>
        private ushort _defaultVoice = 1;

        public MusicXmlStaffConverter(MusicXmlPartConverter partConverter, Staff staff, List<Veldetro.Xml.MusicXml.Generated.Note> staffNotes)
            : base(partConverter.Context) {
            Staff = staff;
            _partConverter = partConverter;

            // Only pitched notes count, and notes without a voice are grouped as voice 0; for
            // example, voice 1 averaging 60 and voice 2 averaging 48 gives the order [2, 1] and a
            // default voice of 2.
            var averagePitches = staffNotes.Where(n=>n.Pitch!=null).GroupBy(n => n.Voice?.Value ?? (ushort) 0).ToDictionary(g => g.Key, g => g.Average(n => GetPitchSemitone(n.Pitch.Step.Value, n.Pitch.Octave.Value)));
            _voiceOrder = averagePitches.Keys.ToList();
            _voiceOrder.Sort((a, b) => averagePitches[a].CompareTo(averagePitches[b]));
            if (_voiceOrder.Any())
                _defaultVoice = _voiceOrder.First();

            _ties = new OpenTies();
        }

        /// <summary>
        /// Returns the clef with the latest beat at or before beatNum; with clefs at 0 and 960,
        /// beat 500 gets the clef at 0, and a beat before the first key throws.
        /// </summary>
        private MusicClef GetClefAtBeat(long beatNum) {
            if (!_clefs.Any()) {
                return Staff.GetDefaultClef();
            }
            var beats = _clefs.Keys.ToList();
            beats.Sort();
            int index = beats.FindLastIndex(b => b <= beatNum);
            if (index < 0) {
                throw new ArgumentException($"{beatNum} out of range for {string.Join(", ", beats)}");
            }
            return _clefs[beats[index]];
        }

        /// <summary>
        /// Two-line styles combine the first line's flag with a Second flag; an unknown value is
        /// logged as unsupported and adds no style.
        /// </summary>
        private MeasureBarStyle GetBarStyle(string v) {
            switch (v) {
                case "none": return MeasureBarStyle.None;
                case "dashed": return MeasureBarStyle.Dashed;
                case "dotted": return MeasureBarStyle.Dotted;
                case "regular": return MeasureBarStyle.Light;
                case "heavy": return MeasureBarStyle.Heavy;
                case "short": return MeasureBarStyle.Short;
                case "tick": return MeasureBarStyle.Tick;
                case "heavy-heavy": return MeasureBarStyle.Heavy | MeasureBarStyle.HeavySecond;
                case "heavy-light": return MeasureBarStyle.Heavy | MeasureBarStyle.LightSecond;
                case "light-heavy": return MeasureBarStyle.Light | MeasureBarStyle.HeavySecond;
                case "light-light": return MeasureBarStyle.Light | MeasureBarStyle.LightSecond;
            }
            Import.AddUnsupported("Barline.BarStyle." + v);
            return MeasureBarStyle.None;
        }

        /// <summary>
        /// Returns true only when a right-side bar style counts as a segment break; every branch
        /// creates a measure if none exists yet.
        /// </summary>
        internal bool HandleBarline(Barline barline) {
            bool isSegmentBreak = false;
            var dir = barline.Repeat?.Direction.ToLower();
            if (dir != null) {
                // Any direction other than "forward" is treated as a backward repeat and goes on
                // the right edge.
                if (dir == "forward") {
                    EnsureCurrentMeasure().BarStyleLeft |= MeasureBarStyle.Repeat;
                }
                else {
                    EnsureCurrentMeasure().BarStyleRight |= MeasureBarStyle.Repeat;
                }
            }
            if (barline.Fermata.Count > 0)
                foreach (var f in barline.Fermata) {
                    // Several fermatas are OR'ed together, so a barline can set both the plain and
                    // the inverted flag.
                    if (f.Type?.ToLowerInvariant() == "inverted")
                        EnsureCurrentMeasure().Flags |= MeasureFlag.FermataInverted;
                    else
                        EnsureCurrentMeasure().Flags |= MeasureFlag.Fermata;
                }

            if (barline.BarStyle != null) {
                // A missing location is treated as right, and only the right side is checked for a
                // segment break.
                switch (barline.Location?.ToLowerInvariant()) {
                    case null:
                    case "right":
                        EnsureCurrentMeasure().BarStyleRight |= GetBarStyle(barline.BarStyle.Value);
                        isSegmentBreak = isSegmentBreak || EnsureCurrentMeasure().BarStyleRight.IsSegmentBreak();
                        break;
                    case "left":
                        EnsureCurrentMeasure().BarStyleLeft |= GetBarStyle(barline.BarStyle.Value);
                        break;
                    case "middle":
                        EnsureCurrentMeasure().BarStyleMiddle |= GetBarStyle(barline.BarStyle.Value);
                        break;
                    default:
                        Import.AddUnsupported("Barline.BarStyle.Location." + barline.Location?.ToLowerInvariant());
                        break;
                }
            }

            return isSegmentBreak;
        }

        /// <summary>
        /// Pads a short, non-pickup measure with one rest for the missing time; for example, a
        /// measure length of 4000 with 3000 of notes adds a 1000 rest at BeatNumber + 3000.
        /// Overfull measures get nothing, and the returned next-measure beat is ignored by
        /// FinalizeCurrentMeasure.
        /// </summary>
        private long FillMeasure(Measure measure) {
            if (measure.Flags.HasFlag(MeasureFlag.Pickup)) {
                //MusicXml spec: A pickup measure is an incomplete measure used to extend the first measure of a part, while still starting counting at the downbeat.
                return measure.GetBeatEndNumber();
            }
            var nextMeasureBeat = measure.GetBeatEndNumber();
            var noteStart = measure.BeatNumber;
            // Negative note totals are clamped to zero, so the whole measure becomes the
            // remainder.
            var noteDuration = Math.Max(0, measure.NoteBeatDuration);
            var measureDuration = measure.Tempo.MeasureBeatDuration;
            var remainder = measureDuration - noteDuration;
            if (remainder == 0) return nextMeasureBeat;
            if (remainder > 0) {
                AddMark(measure, noteStart + noteDuration, config: mark => {
                    // Divisions are looked up at the rest's own beat, so a tempo change inside the
                    // part is honoured.
                    var divisions = BeatToTime.GetTempoAtBeatNumber(_partConverter.ScorePart, mark.BeatNumber).Divisions;
                    var n = mark.CreateChildModelId<Note, long>(mark.Notes.Count);
                    n.Flags |= NoteFlag.Rest;
                    n.BeatFragment = BeatFragments.FromMilliBeats(remainder, divisions);
                    if ((int)n.BeatFragment < -6)
                        throw new ArgumentException($"Fragment {n.BeatFragment} | {remainder} | {divisions}");
                    n.BeatDuration = remainder;
                    // The rest sits at the middle letter and rest octave of whichever clef is
                    // active at its beat.
                    var clef = GetClefAtBeat(mark.BeatNumber);
                    n.NoteLetter = clef.Sign.GetStaffMiddleLetter();
                    n.NoteOctave = clef.Sign.GetStaffRestOctave();
                    mark.Notes.Add(n);
                });
            }
            return nextMeasureBeat;
        }


        /// <summary>
        /// With an explicit voice, this returns or creates that voice's mark at the beat. Without
        /// one, it returns the first mark already at the beat, or else creates one for the default
        /// voice. It finishes ties on the previous CurrentMark before switching.
        /// </summary>
        private Mark AddMark(Measure measure, long? beatNumber, ushort? voice = null, Action<Mark> config = null) {
            if (CurrentMark != null)
                _ties.Finish(CurrentMark);
            var beat = beatNumber ?? CurrentBeat;
            if (!_marks.ContainsKey(beat)) {
                _marks.Add(beat, new Dictionary<ushort, Mark>());
            }

            Mark mark = null;
            if (voice != null || !_marks[beat].Any()) {
                var v = voice ?? _defaultVoice;
                if (!_marks[beat].TryGetValue(v, out mark)) {
                    mark = measure.CreateChildModelId<Mark, long>(beat);
                    _marks[beat][v] = mark;

                    measure.Marks.Add(mark);
                }
                // Id and Voice are reassigned even when an existing mark is reused.
                mark.Id = beat;
                mark.Voice = v;
            }
            else {
                mark = _marks[beat].Values.First();
            }

            // Fill rests and later voices can be appended after marks at later beats, so the list
            // is re-sorted by beat before config runs.
            measure.Marks.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
            config?.Invoke(mark);
            return CurrentMark = mark;
        }


        public void SetClefAtBeat(long beat, MusicClef clef) {
            _clefs[beat] = clef;
        }

        /// <summary>
        /// A partial measure is flagged as a pickup instead of being padded, and FillMeasure would
        /// skip such a measure anyway.
        /// </summary>
        public void FinalizeCurrentMeasure(bool isPartialMeasure) {
            EnsureCurrentMeasure();
            if (!isPartialMeasure) {
                FillMeasure(CurrentMeasure);
            }
            else {
                CurrentMeasure.Flags |= MeasureFlag.Pickup;
            }
        }

        /// <summary>
        /// Must run after the last note. It closes every open tie, then hands each recorded clef to
        /// the first mark at or after its beat, in measure order.
        /// </summary>
        public void FinalizeStaff() {
            if (CurrentMark != null)
                _ties.Finish(CurrentMark);
            CurrentMark = null;
            _ties.FinishAll();

            List<Mark> marks = Staff.Measures.SelectMany(m => m.Marks).ToList();

            foreach (long beat in _clefs.Keys) {
                var m = marks.FirstOrDefault(m => m.BeatNumber >= beat);
                if (m == null) {
                    // A clef with no mark at or after its beat is logged and then dropped.
                    IZ.Core.Contexts.ZContexts.Warning(Import.Log, "[CLEF] could not attach beat #{beat}", beat);
                }
                else {
                    m.Clef = _clefs[beat];
                }
            }
        }

        public Measure EnsureCurrentMeasure() {
            return CurrentMeasure ?? AddMeasure();
        }

        /// <summary>
        /// Starts where the previous measure ends, or at CurrentBeat for the first one; the Id is
        /// the measure's index in the staff.
        /// </summary>
        public Measure AddMeasure() {
            var beat = CurrentMeasure?.GetBeatEndNumber() ?? CurrentBeat;
            var m = Staff.CreateChildModelId<Measure, long>(Staff.Measures.Count);
            m.BeatNumber = beat;
            Staff.Measures.Add(m);
            
            // The check runs after the measure is already in Staff.Measures, so a first measure
            // not at beat 0 is added and then throws.
            if (Staff.Measures.Count == 1 && beat > 0)
                throw new ArgumentException("?");
            return m;
        }
        
        /// <summary>
        /// Used only to rank voices. It shifts the MusicXML octave up by one to the model's
        /// numbering, caps it at the highest octave, and throws on an unknown step letter because
        /// .Value is read from a null result.
        /// </summary>
        private static int GetPitchSemitone(string step, int octave) {
            ushort theOctave = (ushort)Math.Min(octave + 1, Octave.Highest.Number);
            
            return NotePitch.FromLetter(NoteNames.ToNoteLetter(step[0]).Value, theOctave).ToSemitoneNumber();
        }

        /// <summary>
        /// Same octave shift as GetPitchSemitone; for example, MusicXML octave 4 becomes 5. Here an
        /// unknown step throws an internal exception and capping logs a warning.
        /// </summary>
        private void ApplyPitch(Note note, string step, int octave) {
            note.NoteLetter = NoteNames.ToNoteLetter(step[0]) ?? throw new InternalZException(Context, "Cannot convert " + step);
            ushort o = (ushort) (octave + 1);
            if (o > Octave.Highest.Number) {
                Import.AddWarning("Octave", $"Octave {o - 1} is invalid; capped at {Octave.Highest.Number - 1}");
                o = Octave.Highest.Number;
            }

            note.NoteOctave = o;
        }

        /// <summary>
        /// Creates one note from a MusicXML note and returns it with its mark. A chord note joins
        /// CurrentMark; any other note gets the mark at CurrentBeat for its voice. Duration comes
        /// from the Duration element, or else from Type, tuplet ratio and dots.
        /// </summary>
        internal (Mark mark, Note note) AddMeasureNote(Veldetro.Xml.MusicXml.Generated.Note xmlNote, uint? renderStaff) {
            bool isChord = xmlNote.Chord != null;
            // If CurrentMark is null even for a chord, the null-coalescing assignment below still
            // creates a mark.
            var mark = isChord ? CurrentMark : null;
                
            mark ??= AddMark(EnsureCurrentMeasure(), CurrentBeat, xmlNote.Voice?.Value ?? _defaultVoice);

            long duration = 0;

            long divisions = BeatToTime.GetTempoAtBeatNumber(_partConverter.ScorePart, CurrentBeat).Divisions;
            if (xmlNote.Duration != null) {
                // An explicit Duration is taken as-is, in the same beat units as BeatDuration.
                duration = (long) xmlNote.Duration.Value;
                if (duration < 0) {
                    throw new SystemException($"Negative duration {xmlNote.Duration.Value} in measure {CurrentMeasure?.Id}");
                }
            }
            else if (xmlNote.Type != null) {
                var fragment = Import.GetBeatFragment(xmlNote.Type.Value);
                
                long milliBeats = BeatFragments.GetMilliBeatCount(fragment, divisions);
                //We ignore the division value for time modifications, since any remainder really doesn't matter
                if (xmlNote.TimeModification != null) {
                    uint numNotes = xmlNote.TimeModification.ActualNotes.Value;
                    uint denomNotes = xmlNote.TimeModification.NormalNotes.Value;
                    // Tuplets scale by normal/actual notes; for example, 500 in a triplet gives
                    // 500 * 2 % 3 = 1, so an error is logged and the duration becomes 333.
                    long rem = milliBeats * denomNotes % numNotes;
                    if (rem != 0) {
                        Import.AddError("Duration",
                            $"Tuplet {milliBeats} * ({denomNotes} / {numNotes}) has a remainder of {rem}");
                    }

                    milliBeats = (int) (milliBeats * denomNotes / numNotes);
                }

                var milliBeatsFrac = (double) milliBeats;
                // Each dot adds half of the previous addition, each addition truncated; for
                // example, 1000 with two dots gives 1000 + 500 + 250 = 1750.
                for (int i = 0; i < xmlNote.Dot.Count; i++) {
                    milliBeatsFrac *= 0.5;
                    milliBeats += (long) milliBeatsFrac;
                }

                duration = milliBeats;
                if (duration < 0) {
                    throw new SystemException(
                        $"Calculated negative duration from {fragment} + {xmlNote.Notations.Count}dots (mod: {xmlNote.TimeModification?.ActualNotes.Value}/{xmlNote.TimeModification?.NormalNotes.Value})");
                }
            }

            var note = mark.CreateChildModelId<Note, long>(mark.Notes.Count);
            note.BeatDuration = duration;
            // Without a Type, the fragment is derived from the duration and the divisions.
            note.BeatFragment = xmlNote.Type != null ? Import.GetBeatFragment(xmlNote.Type.Value) : new EngravedNoteLength(duration, divisions).BeatFragment;
            note.DotCount = (byte) xmlNote.Dot.Count;
            note.RenderStaff = renderStaff == null ? null : (byte?) renderStaff;

            if (xmlNote.Notehead != null) {
                note.NoteHead = Import.ParseEnum<NoteHead>(xmlNote.Notehead.Value);
                if (xmlNote.Notehead.Parentheses == true)
                    note.Flags |= NoteFlag.NoteHeadParenthesis;
                if (xmlNote.Notehead.Filled != null)
                    note.Flags |= xmlNote.Notehead.Filled.Value ? NoteFlag.NoteHeadFilled : NoteFlag.NoteHeadHollow;
            }

            if (xmlNote.NoteheadText != null) {
                Import.AddUnsupported("Note.NoteheadText");
            }

            if (xmlNote.Play != null)
                Import.AddUnsupported("Note.Play");
            if (xmlNote.Listen != null)
                Import.AddUnsupported("Note.Listen");

            if (xmlNote.Pitch != null) {
                ApplyPitch(note, xmlNote.Pitch.Step.Value, xmlNote.Pitch.Octave.Value);
            }
            else if (xmlNote.Unpitched != null) {
                ApplyPitch(note, xmlNote.Unpitched.DisplayStep.Value, xmlNote.Unpitched.DisplayOctave.Value);
                note.Flags |= NoteFlag.Unpitched;
            }
            else if (xmlNote.Rest != null) {
                note.Flags |= NoteFlag.Rest;
                MusicClef clef = GetClefAtBeat(mark.BeatNumber);
                // A display octave gets the same +1 shift as pitches. Missing values fall back to
                // the clef's rest position, and an unknown display step falls back to the middle
                // letter.
                note.NoteOctave = (ushort) (xmlNote.Rest.DisplayOctave == null ? clef.Sign.GetStaffRestOctave() : xmlNote.Rest.DisplayOctave.Value + 1);
                note.NoteLetter = xmlNote.Rest.DisplayStep != null ? NoteNames.ToNoteLetter(xmlNote.Rest.DisplayStep.Value[0]) ?? clef.Sign.GetStaffMiddleLetter() : clef.Sign.GetStaffMiddleLetter();
            }
            else {
                Import.AddWarning("Rest", $"A note did not contain a pitch, unpitched, or a rest");
            }

            // Chord notes copy the articulation of the last non-grace note already in the mark.
            if (isChord) {
                note.Flags |= NoteFlag.Chord;
                Note last = mark.Notes.LastOrDefault(n => !n.Flags.IsGraceNote());
                if (last != null)
                    note.Articulation = last.Articulation;
            }

            mark.Notes.Add(note);


            if (xmlNote.Ties.Any()) {
                // Tie elements are used only when the notations hold no Tied child, so the same
                // tie is not registered twice.
                if (!xmlNote.Notations.SelectMany(n=>n.Children).Any(n=>n is Tied)) {
                    foreach (var tie in xmlNote.Ties) {
                        note.AddTie(_ties, _partConverter, tie.Type, null, tie.Orientation);
                    }
                }
            }

            if (xmlNote.Accidental != null) {
                note.AddNoteAccidental(_partConverter.ScoreConverter.Imported, xmlNote.Accidental.Value);
            }

            if (xmlNote.Beam.Any()) {
                // Grace notes leave the mark's beams untouched; a beam without a number is treated
                // as level 1.
                if (xmlNote.Grace == null) {
                    var beamFlags = mark.Beams ?? new BeamFlags(null);
                    foreach (var beam in xmlNote.Beam) {
                        var beamFlag = Import.ParseEnum<BeamFlag>(beam.Value);

                        beamFlags.SetBeam(beamFlag, (ushort) (beam.Number ?? 1));
                    }

                    mark.Beams = beamFlags;
                }
            }

            if (xmlNote.Stem != null) {
                switch (xmlNote.Stem.Value.ToLowerInvariant()) {
                    case "up": note.Flags |= NoteFlag.StemUp; break;
                    case "down": note.Flags |= NoteFlag.StemDown; break;
                    case "none": break;
                    default:
                        Import.AddWarning("Stem", $"XML {xmlNote} had unknown stem {xmlNote.Stem.Value.ToLowerInvariant()}");
                        break;
                }
            }
            else if (xmlNote.Rest == null && note.BeatFragment.HasStem()) {
                if (_voiceOrder.Count > 1) {
                    //If there's more than voice, and multiple staves, and this is the lower voices, set the stem to down
                    var halfPoint = (int) Math.Ceiling(_voiceOrder.Count / 2d);
                    var index = _voiceOrder.IndexOf(note.Voice);
                    
                    //If the index is below half-way, and it's the second staff, we need a down stem.
                    note.Flags |= (index < halfPoint == (Staff.Id > 0) ? NoteFlag.StemDown : NoteFlag.StemUp);
                }
                else {
                    // With a single voice, the clef decides the stem from the note's position.
                    var clef = GetClefAtBeat(mark.BeatNumber);
                    note.Flags |= clef.Sign.IsStemDownByDefault(note) ? NoteFlag.StemDown : NoteFlag.StemUp;
                }
            }


            if (xmlNote.Cue != null)
                note.Flags |= NoteFlag.Cue;

            if (xmlNote.Grace != null) {
                IZ.Core.Contexts.ZContexts.Debug(Log, "[GRACE] {@grace} = {dur}", xmlNote.Grace, duration);
                // A slashed grace note becomes an acciaccatura and any other grace note an
                // appoggiatura; only non-grace notes are checked for a mark with no duration.
                if (xmlNote.Grace.Slash == true)
                    note.Flags |= NoteFlag.Acciacatura;
                else
                    note.Flags |= NoteFlag.Appoggiatura;
            }
            else if (mark.BeatDuration <= 0) {
                Import.AddWarning("Duration", $"XML {xmlNote} yielded {mark}");
            }

            // Runs after the note is added to the mark, so notation handlers can refer to it.
            mark.AddMarkNotations(_ties, _partConverter, note, xmlNote.Notations.ToArray());

            if (xmlNote.TimeModification != null) {
                _partConverter.ApplyTimeModification(xmlNote.TimeModification, note);
            }

            foreach (var lyric in xmlNote.Lyric) {
                _partConverter.ApplyLyrics(lyric, note);
            }

            // Throws when the note would move the beat backwards.
            if (note.AdvanceBeats < 0)
                throw new SystemException($"Advance {note.BeatDuration} in measure {CurrentMeasure.Id}");
            return (mark, note);
        }
    }
}
