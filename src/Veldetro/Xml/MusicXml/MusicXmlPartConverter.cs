/*
 * Converts one partwise MusicXML part into a ScorePart. It walks the part's measures in order and
 * sends each child element (notes, barlines, attributes, directions, print hints, backup and
 * forward moves, harmony, bookmarks) to a handler that adds spans, signatures, chords or headings
 * at the current beat. Note placement for each staff is delegated to MusicXmlStaffConverter
 * instances, which share this object's beat cursor and call the public Apply methods for ties,
 * slurs, tuplets, lyrics and time modifications. Convert has to run first: it groups notes by
 * staff, creates the staff converters, advances the cursor measure by measure, then closes open
 * endings and sorts and renumbers the spans. Repeat, ending, segno and coda state sits in fields
 * that carry over from one measure to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Veldetro.Xml.MusicXml.Exceptions;
using Veldetro.Xml.MusicXml.Generated;
using Note = Veldetro.Core.Songs.Scores.Note;
using ScorePart = Veldetro.Core.Songs.Scores.ScorePart;
using Staff = Veldetro.Core.Songs.Scores.Staff;
using XmlNote = Veldetro.Xml.MusicXml.Generated.Note;

namespace Veldetro.Xml.MusicXml {
    /// <summary>
    /// Part-level converter: it owns the beat cursor and the jump bookkeeping that span measures,
    /// while the staff converters in _staves own measure and note placement.
    /// </summary>
    public class MusicXmlPartConverter : LogicBase {
        /// <summary>
        /// Set once Convert completes, so a second Convert call returns the already-built ScorePart
        /// instead of adding every span a second time.
        /// </summary>
        private bool _converted;

        /// <summary>
        /// Maps a normalized ending-number key such as "1,2" to the beat where that ending started.
        /// A forward repeat clears it, and Convert finalizes whatever is left at the end of the
        /// part.
        /// </summary>
        private readonly Dictionary<string, long> _endings = new Dictionary<string, long>();
        /// <summary>
        /// Beat of the latest forward repeat. If a backward repeat appears with no forward repeat
        /// before it, the value stays 0 and the repeat reaches back to the start of the part.
        /// </summary>
        private long _repeatFrom;
        private readonly PartPartwise _scorePartwise;
        private readonly List<MusicXmlStaffConverter> _staves = new List<MusicXmlStaffConverter>();
        public readonly MusicXmlScoreConverter ScoreConverter;
        /// <summary>
        /// One words span per beat, so several tempo changes at the same beat rewrite a single
        /// "NNbpm" label instead of stacking labels.
        /// </summary>
        private Dictionary<long, WordsSpan> _tempoWords = new Dictionary<long, WordsSpan>();
        /// <summary>
        /// Every note of the part, keyed by zero-based staff index. Convert fills this before
        /// EnsureStaffCount, so each staff converter is built with its full note list.
        /// </summary>
        private Dictionary<uint, List<XmlNote>> _staffNotes = new Dictionary<uint, List<XmlNote>>();
        /// <summary>
        /// Segno ids already used by this part. A repeated id is warned about and dropped, and a
        /// segno without an id gets count+1 as its id.
        /// </summary>
        private readonly List<string> _segnoIds = new List<string>();
        /// <summary>
        /// Coda ids already used, with the same duplicate and default-id rules as _segnoIds.
        /// </summary>
        private readonly List<string> _codaIds = new List<string>();

        /// <summary>
        /// Only stores references. Nothing is converted until Convert is called.
        /// </summary>
        internal MusicXmlPartConverter(IZContext context, ScorePart scorePart, PartPartwise scorePartwise, MusicXmlScoreConverter scoreConverter, ScorePart lastPart) : base(context) {
            _scorePartwise = scorePartwise;
            ScoreConverter = scoreConverter;
            ScorePart = scorePart;
        }

        /// <summary>
        /// Reads and writes through to ScoreConverter.Bpm, so every tempo change made here is
        /// visible to the score converter.
        /// </summary>
        public double Bpm {
            get => ScoreConverter.Bpm;
            set => ScoreConverter.Bpm = value;
        }

        private Veldetro.Core.Songs.Scores.ScoreImport Import => ScoreConverter.Imported;

        private long _currentBeat;

        /// <summary>
        /// Beat cursor in MusicXML duration units, because backup and forward durations are added
        /// to it unchanged. The setter throws on negative values, which is why SkipBackward clamps
        /// at zero before assigning.
        /// </summary>
        public long CurrentBeat {
            get => _currentBeat;
            private set {
                if (value < 0) throw new ArgumentException($"Beat {value} is below zero");
                _currentBeat = value;
            }
        }

        /// <summary>
        /// Zero-based index of the measure Convert is processing. Measure-style spans store it as a
        /// string in StartId and StopId.
        /// </summary>
        public long CurrentMeasureIdx { get; private set; }

        /// <summary>
        /// Scans every measure of every staff and returns, as a new list, the marks whose beat
        /// falls inside range.
        /// </summary>
        public List<Mark> GetMarksInRange(BeatRange range) {
            return _staves.SelectMany(s => s.Staff.Measures.SelectMany(m => m.Marks.Where(ma => range.ContainsBeat(ma)))).ToList();
        }

        public ScorePart ScorePart { get; }

        /// <summary>
        /// Turns a step letter and a semitone alteration into a proper note name that keeps the
        /// written letter. For "B" with alter -1, the B name is moved down one semitone, and from
        /// the spellings of that pitch the one whose letter is still B is picked, so B-flat wins
        /// over A-sharp. Only the first character of value is read, and the alteration is cast to
        /// short, so a fractional microtone such as 0.5 becomes 0.
        /// </summary>
        private static NoteProperName GetNoteValueAlter(string value, decimal? alter = null) {
            var noteStep = NoteNames.ToNoteLetter(value[0]);
            if (noteStep == null) throw new ArgumentException($"Note step '{value}' is not a letter");
            var keyLetter = noteStep.GetValueOrDefault();
            var keyName = NoteNames.AddSemitones(NoteLetters.ToNoteName(keyLetter), (short)alter.GetValueOrDefault());
            var keyProperNames = NoteNames.GetPossibleNoteProperNames(keyName);
            var keyNameIdx = keyProperNames.FindIndex(n => NoteProperNames.ToNoteLetter(n) == keyLetter);
            // Reached when no spelling of the altered pitch keeps the original letter, for example
            // with a very large alteration.
            if (keyNameIdx < 0) throw new SystemException($"{value}+{alter} not found for {keyName} in {string.Join(", ", keyProperNames)}");
            return keyProperNames[keyNameIdx];
        }

        /// <summary>
        /// Adds a chord symbol at CurrentBeat. If the kind value is missing or "other", the kind
        /// element's text is used as it is, without lowercasing. Any exception while building the
        /// chord is logged and turned into an import warning, so a bad harmony element drops only
        /// that chord and the part continues.
        /// </summary>
        private void ApplyHarmony(Harmony harmony) {
            var kind = harmony.Kind.Value?.ToLower();
            if (kind is null or "other") {
                if (harmony.Kind.Text != null) kind = harmony.Kind.Text;
            }
            if (string.IsNullOrWhiteSpace(kind)) {
                Import.AddWarning("Harmony", $"No kind value for {harmony}");
                return;
            }
            try {

                // Root and bass are parsed before the check for both being absent, so a malformed
                // step throws into the catch and produces the interval warning.
                var rootName = harmony.Root != null ? GetNoteValueAlter(harmony.Root.RootStep.Value, harmony.Root.RootAlter?.Value) : (NoteProperName?)null;
                var bassName = harmony.Bass != null ? GetNoteValueAlter(harmony.Bass.BassStep.Value, harmony.Bass.BassAlter?.Value) : (NoteProperName?)null;
                // The kind string names the chord's interval pattern. Root and bass chords share
                // this pattern and the key signature in force at the current beat.
                var musicInterval = MusicIntervals.FromName(kind);
                var beatNumber = CurrentBeat;
                var keySig = ScorePart.GetKeySignature(beatNumber);
                if (rootName == null && bassName == null) {
                    Import.AddWarning("Harmony", $"Neither root nor bass provided");
                    return;
                }
                ScoreConverter.Imported.AddChord(
                    CurrentBeat, new KeyedHarmony(
                        rootName == null ? null : new KeyedChord(rootName.Value, musicInterval, keySig),
                        bassName == null ? null : new KeyedChord(bassName.Value, musicInterval, keySig),
                        harmony.Degree.Select(d => new HarmonicAlteration(
                            d.DegreeValue.Value, Enum.Parse<HarmonicOp>(d.DegreeType.Value, true), (int)d.DegreeAlter.Value
                        )).ToArray()
                    ));
            } catch (Exception ex) {
                ZContexts.Error(Log, ex, nameof(Harmony));
                Import.AddWarning("Harmony", $"Unable to create interval from {kind}", ex);
            }
        }

        /// <summary>
        /// Handles a forward element. The decimal duration is truncated to whole units, so 2.9
        /// advances the cursor by 2.
        /// </summary>
        private void SkipForward(decimal xmlDuration) {
            var advanceBeats = (long)xmlDuration;
            CurrentBeat += advanceBeats;
        }

        /// <summary>
        /// Moves the cursor back, clamped at zero. Convert clamps it again to the start of the
        /// current measure.
        /// </summary>
        private void SkipBackward(decimal xmlDuration) {
            var advanceBeats = (long)xmlDuration;
            CurrentBeat = Math.Max(0, CurrentBeat - advanceBeats);
        }

        /// <summary>
        /// Stores the shared Bpm, records the tempo on the part at CurrentBeat+offset, and labels
        /// that beat with an italic one-beat words span. The label uses the Bpm of the tempo
        /// returned by SetBpm, truncated by the int cast, so 120.7 is shown as "120bpm".
        /// </summary>
        private ScoreTempo ChangeBpm(double bpm, double? qpb, long offset) {
            Bpm = bpm;
            var atBeat = CurrentBeat + offset;
            var scoreTempo = ScorePart.SetBpm(atBeat, bpm, qpb);

            if (!_tempoWords.TryGetValue(atBeat, out var wordsSpan)) {
                // The span is created with staff number 1, which CreateSpan turns into staff id 0,
                // so tempo labels always sit on the first staff.
                wordsSpan = _tempoWords[atBeat] = CreateSpan<WordsSpan>(atBeat, 1);
            }

            wordsSpan.Flags |= SpanFlag.Italic;
            SetSpanText(wordsSpan, $"{(int)(scoreTempo.Bpm)}bpm");

            return scoreTempo;
        }

        /// <summary>
        /// Only adds staves, never removes them. Each new staff's Id looks up its notes in
        /// _staffNotes, which is keyed by zero-based staff index, and a staff with no notes gets an
        /// empty list.
        /// </summary>
        private void EnsureStaffCount(uint numStaves) {
            while (_staves.Count < numStaves) {
                var staff = ScorePart.CreateChildModelId<Staff, long>(ScorePart.Staves.Count, false);
                ScorePart.Staves.Add(staff);
                _staves.Add(new MusicXmlStaffConverter(this, staff, _staffNotes.TryGetValue((uint)staff.Id, out var notes) ? notes : new List<XmlNote>()));
            }
        }

        private void HandleEnding(Ending end) {
            // Normalizes the number attribute by splitting on commas, dropping entries that fail
            // to parse, and sorting, so "2,1" and "1,2" share the key "1,2". A start records the
            // current beat under that key. A stop or discontinue turns the recorded start into an
            // ending jump.
            var endingList = end.Number.Split(",")
                .Select(e => !MusicXmlAnnotations.TryParseInt(Import, e, out var v) ? -1 : v).Where(e => e >= 0).ToList();
            endingList.Sort();
            var endingKey = string.Join(",", endingList);
            var endType = end.Type.ToLowerInvariant();
            if (endType == "start") {
                _endings[endingKey] = (CurrentBeat);
            } else if (endType == "stop" || endType == "discontinue") {
                if (_endings.TryGetValue(endingKey, out var startBeat)) {
                    FinalizeEnding(startBeat, endType == "discontinue");
                } else {
                    Import.AddWarning("Ending", $"No start beat for {endingKey}");
                }
            } else {
                Import.AddUnsupported($"Ending.{endType}");
            }
        }

        /// <summary>
        /// The ending span covers startBeat up to the cursor, so an ending started at 96 and
        /// stopped at 192 lasts 96. A discontinue ending is flagged JumpAfterLast, and every other
        /// ending is flagged JumpAfterThis.
        /// </summary>
        private void FinalizeEnding(long startBeat, bool isDiscontinue = false) {
            var jumpSpan = AddJump(JumpType.Ending, startBeat);
            jumpSpan.BeatDuration = CurrentBeat - startBeat;
            jumpSpan.Flags |= isDiscontinue ? SpanFlag.JumpAfterLast : SpanFlag.JumpAfterThis;
        }

        private void HandleRepeat(Repeat repeat) {
            // A forward repeat marks the return point and clears ending starts. Every other
            // direction, null included, closes a repeat jump that covers _repeatFrom to the
            // cursor. Times goes into Val1, and the winged style becomes Curved and Double flags.
            if (repeat.Direction?.ToLowerInvariant() == "forward") {
                _repeatFrom = (CurrentBeat);
                _endings.Clear();
            } else {
                var jumpSpan = AddJump(JumpType.Repeat, _repeatFrom);
                jumpSpan.BeatDuration = CurrentBeat - _repeatFrom;
                if (repeat.AfterJump == true) jumpSpan.Flags |= SpanFlag.AfterJump;
                if (repeat.Times != null) jumpSpan.Val1 = repeat.Times.Value;
                var winged = repeat.Winged?.ToLowerInvariant();
                if (winged == "straight") jumpSpan.Flags |= SpanFlag.Curved;
                if (winged == "curved") jumpSpan.Flags |= SpanFlag.Curved;
                if (winged == "double-straight") jumpSpan.Flags |= SpanFlag.Curved | SpanFlag.Double;
                if (winged == "double-curved") jumpSpan.Flags |= SpanFlag.Curved | SpanFlag.Double;
            }
        }

        /// <summary>
        /// Convert the MusicXML part to <see cref="ScorePart"/>.
        /// </summary>
        internal ScorePart Convert() {
            // Returns the cached result when the part has already been converted.
            if (_converted) return ScorePart;
            // Notes with no staff element go to staff index 0. Grouping happens before
            // EnsureStaffCount so the staff converters receive their lists when they are built.
            _staffNotes = _scorePartwise.Measure.SelectMany(m => m.Children.Where(c => c is XmlNote).Cast<XmlNote>())
                .GroupBy(n => (n.Staff?.Value ?? 1u) - 1u).ToDictionary(
                    g => g.Key,
                    g => g.ToList()
                );
            // Creates at least one staff, so the _staves.First() call below always has a staff to
            // read.
            EnsureStaffCount(GetStaffCount());

            // Find the last measure with a note
            var lastMeasIdx = _scorePartwise.Measure.Count;
            // Trailing measures without any note are skipped entirely, barlines and directions
            // included. With 10 measures where the last two hold no notes, lastMeasIdx ends at 8
            // and measures 0 to 7 are converted. A part with no notes converts no measures.
            for (var i = lastMeasIdx - 1; i >= 0; i--) {
                if (_scorePartwise.Measure[i].Children.Any(c => c is XmlNote)) break;
                lastMeasIdx = i;
            }

            CurrentMeasureIdx = 0;
            while (CurrentMeasureIdx < lastMeasIdx) {
                var measure = _scorePartwise.Measure[(int)CurrentMeasureIdx];
                // Each staff opens its new measure before anything is read from it, so the cursor
                // can be reset from the first staff's measure beat.
                foreach (var staffConverter in _staves) staffConverter.AddMeasure();
                var isImplicit = measure.Implicit == true;
                // Resets the cursor to the measure's start instead of keeping the running total,
                // so a measure whose backups and forwards do not balance cannot shift the measures
                // after it.
                CurrentBeat = _staves.First().CurrentMeasure.BeatNumber; // first staff's current beat

                var startBeat = CurrentBeat;
                // Staff of the first note since the measure start or the last backup. That note
                // decides which staff converter receives the notes that follow.
                var lastStaffNum = (uint?)null;

                if (measure.NonControlling == true) {
                    foreach (var staffConverter in _staves) {
                        staffConverter.CurrentMeasure.Flags |= MeasureFlag.NonControlling;
                    }
                }

                foreach (var child in measure.Children) {
                    if (child is XmlNote note) {
                        // A later note naming a different staff passes its zero-based staff as
                        // staffNum, so it is placed on another staff by the current converter.
                        // Otherwise staffNum is null. For example, staff-1 notes followed by a
                        // staff-2 note with no backup in between go to converter 0 with staffNum
                        // 1.
                        lastStaffNum ??= note.Staff?.Value;
                        var staffNum = note.Staff?.Value != null && note.Staff.Value != lastStaffNum ? note.Staff.Value - 1 : (uint?)null;
                        var scoreNote = GetStaffConverter(lastStaffNum).AddMeasureNote(note, staffNum).Item2;
                        // The cursor advances by the note's AdvanceBeats as reported by the staff
                        // converter, not by the XML duration.
                        CurrentBeat += scoreNote.AdvanceBeats;
                    } else if (child is Barline barline) {
                        // Every staff converter handles the barline first. Repeats, endings, segno
                        // and coda are then recorded once for the whole part, at the cursor.
                        foreach (var staffConverter in _staves) {
                            staffConverter.HandleBarline(barline);
                        }
                        if (barline.Repeat != null) HandleRepeat(barline.Repeat);
                        if (barline.Ending != null) HandleEnding(barline.Ending);
                        if (barline.Segno != null) ApplySegno(barline.Segno, 0, barline.SegnoAttribute);
                        if (barline.Coda != null) ApplyCoda(barline.Coda, 0, barline.CodaAttribute);
                        if (barline.WavyLine != null) Import.AddUnsupported("Measure.Barline.WavyLine");
                        if (barline.Footnote != null) Import.AddUnsupported("Footnote");
                    } else if (child is Attributes attrs) {
                        SetAttributes(attrs);
                    } else if (child is Direction direction) {
                        var wasUsed = false;
                        // The offset is truncated to whole units. Handlers add it to CurrentBeat
                        // without moving the cursor itself.
                        var offset = direction.Offset == null ? 0 : (long)direction.Offset.Value;
                        foreach (var t in direction.DirectionType) {
                            wasUsed |= ApplyDirectionType(direction, t, offset);
                        }
                        // Only a metronome makes ApplyDirectionType return true, so the sound
                        // tempo is used only when no direction type carried a metronome. The
                        // ushort cast truncates fractional tempos.
                        if (!wasUsed && direction.Sound?.Tempo != null) ChangeBpm((ushort)direction.Sound.Tempo.Value, null, offset);
                    } else if (child is Print pr) {
                        // Page and system breaks are stored as flags on every staff's current
                        // measure. The null checks skip staves with no open measure.
                        if (pr.NewPage == true) {
                            foreach (var staffConverter in _staves) {
                                if (staffConverter.CurrentMeasure != null) {
                                    staffConverter.CurrentMeasure.Flags |= MeasureFlag.NewPage;
                                }
                            }
                        }
                        if (pr.NewSystem == true) {
                            foreach (var staffConverter in _staves) {
                                if (staffConverter.CurrentMeasure != null) {
                                    staffConverter.CurrentMeasure.Flags |= MeasureFlag.NewLine;
                                }
                            }
                        }
                    } else if (child is Backup backup) {
                        // A backup cannot move before the measure's start beat. Clearing
                        // lastStaffNum lets the next note choose the staff converter again.
                        SkipBackward(backup.Duration.Value);
                        if (CurrentBeat < startBeat) CurrentBeat = startBeat;
                        lastStaffNum = null;
                    } else if (child is Forward forward) {
                        SkipForward(forward.Duration.Value);
                    } else if (child is FiguredBass) {
                        Import.AddUnsupported("FiguredBass");
                    } else if (child is Sound) {
                    } else if (child is Harmony harmony) {
                        ApplyHarmony(harmony);
                    } else if (child is Bookmark bmark) {
                        // The bookmark name is used when present, with the id as fallback. The
                        // result becomes a section heading at the cursor.
                        var title = bmark.Name ?? bmark.Id;
                        if (!string.IsNullOrWhiteSpace(title)) {
                            ApplySongSectionHeading(title, 0);
                        }
                    } else {
                        // Any child type not handled above aborts the whole conversion.
                        throw new ParseMusicXmlException(Context, child.GetType().Name);
                    }
                }
                // finalize any measures with invisible rests mixed in after last note
                foreach (var staffConverter in _staves) {
                    // Runs even when a measure ends with invisible rests, so every staff closes
                    // its measure before the next one opens.
                    staffConverter.FinalizeCurrentMeasure(isImplicit);
                }
                ++CurrentMeasureIdx;
            }
            // finalize last measure of part
            foreach (var staffConverter in _staves) {
                // Closes the last measure of every staff after the measure loop.
                staffConverter.FinalizeStaff();
            }
            // Every recorded ending start is passed to FinalizeEnding at the final cursor position
            // and flagged JumpAfterThis.
            foreach (var endingStart in _endings.Values) {
                FinalizeEnding(endingStart);
            }
            _endings.Clear();

            // List.Sort is not stable, so spans sharing a beat may change their relative order.
            // Ids are then reassigned to match the sorted positions.
            ScorePart.Spans.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
            for (var i = 0; i < ScorePart.Spans.Count; i++) {
                ScorePart.Spans[i].Id = i;
                // A span that starts after the part's length aborts the conversion.
                if (ScorePart.Spans[i].BeatNumber > ScorePart.BeatDuration) {
                    throw new ArgumentException($"Beat {ScorePart.Spans[i]} > {ScorePart.BeatDuration}");
                }
            }
            ScorePart.FinalizeImport(Import);
            _converted = true;
            return ScorePart;
        }

        /// <summary>
        /// Maps a one-based staff number to a converter, clamped into range. Null and 0 go to the
        /// first staff, and with 3 staves a 5 goes to index 2.
        /// </summary>
        private MusicXmlStaffConverter GetStaffConverter(uint? n) => _staves[GetStaffNumber((int)(n ?? 0))];

        private int GetStaffNumber(int num) => Math.Max(0, Math.Min(_staves.Count - 1, num - 1));

        private void SetSpanText(ScorePartSpan span, string text) {
            // SetSpanText returns false when the text does not fit, and the import records a
            // truncation warning.
            if (!span.SetSpanText(text)) Import.AddWarning("Text", "Text will be truncated");
        }

        /// <summary>
        /// Returns the last span in list order whose type is TS, whose Number equals num (a null
        /// num matches only a null Number) and which passes predicate. Before the final sort, list
        /// order is creation order, so this finds the most recent match.
        /// </summary>
        private TS GetSpanNumber<TS>(uint? num, Func<TS, bool> predicate = null) where TS : ScorePartSpan {
            return ScorePart.Spans
                .LastOrDefault(s => {
                    if (s is TS ts1) return ts1.Number == num && (predicate?.Invoke(ts1) ?? true);
                    return false;
                }) as TS;
        }

        /// <summary>
        /// Like GetSpanNumber but matches on the staff: only spans attached to exactly this one
        /// staff qualify.
        /// </summary>
        private TS GetSpanStaff<TS>(long staffId, Func<TS, bool> predicate = null) where TS : ScorePartSpan {
            return ScorePart.Spans
                .LastOrDefault(s => {
                    if (s is TS ts1) return ts1.StaffIds.Count == 1 && ts1.StaffIds[0] == staffId && (predicate?.Invoke(ts1) ?? true);
                    return false;
                }) as TS;
        }

        /// <summary>
        /// Finds the span a continue or stop applies to and stretches it to toBeat. It first looks
        /// for the latest span with this number that starts at or before toBeat. When num is null,
        /// any TS starting at or before toBeat qualifies. As a last try, it takes any TS not yet
        /// stopped, whatever its number or start.
        /// </summary>
        private TS ExtendSpanNumber<TS>(long toBeat, uint? num, Func<TS, bool> predicate = null) where TS : ScorePartSpan {
            bool p(TS s) => s.BeatNumber <= toBeat && (predicate?.Invoke(s) ?? true);
            var ws = GetSpanNumber<TS>(num, p);
            if (ws == null && num == null) {
                ws = ScorePart.Spans
                    .LastOrDefault(s => s is TS ts && p(ts)) as TS;
            }
            if (ws == null) {
                ws = ScorePart.Spans
                    .LastOrDefault(s => s is TS ts && !ts.Flags.HasFlag(SpanFlag.Stop) && (predicate?.Invoke(ts) ?? true)) as TS;
                // The last-try span may start after toBeat. In that case the two beats are
                // swapped, so a span at 480 stopped at 240 becomes a span starting at 240 with
                // duration 240.
                if (ws != null && ws.BeatNumber > toBeat) {
                    Import.AddDetails(ws.TypeName, "Invalid durations; inverted");
                    (ws.BeatNumber, toBeat) = (toBeat, ws.BeatNumber);
                }
            }
            if (ws != null) ws.BeatDuration = toBeat - ws.BeatNumber;
            return ws;
        }


        #region Applying

        /// <summary>
        /// Every pedal type marks a chunk at its beat. Start, change, resume and sostenuto each
        /// create a new span. Stop only flags the latest span with the same number. Continue and
        /// discontinue only stretch a span.
        /// </summary>
        private void ApplyPedal(Pedal p, long offset, Direction dir) {
            Import.AddChunk(CurrentBeat + offset);
            var t = p.Type.ToLowerInvariant();
            if (t is "start" or "change" or "resume" or "sostenuto") {
                var s = CreateSpan<PedalSpan>(CurrentBeat + offset, dir, p);
                s.Number = p.Number;
                if (p.Line == true) {
                    s.Flags |= SpanFlag.Line;
                } else {
                    s.Flags |= SpanFlag.Symbol;
                }
                // line="yes" gives Line, and sign="yes" adds Symbol as well. Without line the span
                // is Symbol only.
                if (p.Sign == true || !s.Flags.HasFlag(SpanFlag.Line)) s.Flags |= SpanFlag.Symbol;
                if (p.Abbreviated == true) s.Flags |= SpanFlag.Abbreviated;
                if (t == "sostenuto") s.Flags |= SpanFlag.Sostenuto;
                if (t == "start") s.Flags |= SpanFlag.Start;
                if (t == "resume") s.Flags |= SpanFlag.Resume;
                if (t == "change") {
                    s.Flags |= SpanFlag.Change;
                }
            } else if (t == "stop") {
                var spanMatch = GetSpanNumber<PedalSpan>(p.Number);
                if (spanMatch != null) {
                    spanMatch.Flags |= SpanFlag.Stop;
                    // A span stopped while its duration is still zero was never continued, so it
                    // is drawn as a symbol.
                    if (spanMatch?.BeatDuration == 0) {
                        spanMatch.Flags |= SpanFlag.Symbol;
                    }
                }
            } else if (t is "continue" or "discontinue") {
                var spanMatch = ExtendSpanNumber<PedalSpan>(CurrentBeat + offset, p.Number);
                if (spanMatch == null) {
                    Import.AddWarning("Pedal", $"{p.Number} does not exist");
                    return;
                }
            } else {
                Import.AddWarning("Pedal", $"'{t}' is invalid");
            }
        }

        /// <summary>
        /// A null or unrecognized placement matches any span. Callers lowercase the value first.
        /// </summary>
        private bool SpanPlacementMatch(ScorePartSpan s, string p) {
            return p switch {
                "above" => s.Flags.HasFlag(SpanFlag.Above),
                "below" => s.Flags.HasFlag(SpanFlag.Below),
                _ => true
            };
        }

        private bool SpanDirectionMatch(ScorePartSpan s, Direction d) {
            // Converts the direction's one-based staff to zero-based and passes null when the
            // direction has no staff element.
            return s.IsSameStaff(d.Staff != null ? (ushort)(d.Staff.Value - 1) : (ushort?)null) && SpanPlacementMatch(s, d.Placement?.ToLowerInvariant());
        }

        private TS EnsureSpan<TS>(long beat, Direction d, IScoreSpanXml xml, Func<TS, bool> predicate = null) where TS : ScorePartSpan, new() {
            // Reuses the latest TS span at exactly this beat on the same staff with compatible
            // placement. This is how a dynamics mark and a wedge at the same beat share one
            // DynamicsSpan. Otherwise a new span is created.
            var dynamics = ScorePart.Spans.LastOrDefault(s => {
                if (s is TS ts) return ts.BeatNumber == beat && SpanDirectionMatch(ts, d) && (predicate?.Invoke(ts) ?? true);
                return false;
            }) as TS;
            if (dynamics == null) dynamics = CreateSpan<TS>(beat, d, xml);
            return dynamics;
        }

        private void ApplyDynamics(Dynamics d, long offset, Direction dir) {
            var dynamics = EnsureSpan<DynamicsSpan>(CurrentBeat + offset, dir, d);
            // The converter can also set span text through the callback, for example for dynamics
            // with no matching flag.
            dynamics.Dynamics = MusicXmlAnnotations.ToDynamicsFlags(d, Import, txt => SetSpanText(dynamics, txt));
        }

        private void ApplyWedge(Wedge w, long offset, Direction dir) {
            var t = w.Type.ToLowerInvariant();
            // A crescendo or diminuendo flags the span, new or reused, and stores the wedge
            // number. A later continue or stop can then find it by number.
            if (t is "crescendo" or "diminuendo") {
                // <wedge type="diminuendo" id="0"/>
                var wedge = EnsureSpan<DynamicsSpan>(CurrentBeat + offset, dir, w);
                wedge!.Flags |= t == "diminuendo" ? SpanFlag.Diminuendo : SpanFlag.Crescendo;
                wedge!.Number = w.Number;
            } else if (t is "continue" or "stop") {
                // The predicate restricts the search to hairpins, so plain dynamics spans with the
                // same number are never stretched. A missing hairpin is recorded as a detail, not
                // as a warning.
                var spanMatch = ExtendSpanNumber<DynamicsSpan>(CurrentBeat + offset, w.Number, s => s.IsHairpin);
                if (spanMatch == null) {
                    Import.AddDetails("Wedge", $"{t} '{w.Number}' does not exist");
                    return;
                }

                if (t == "stop") {
                    spanMatch.Flags |= SpanFlag.Stop;
                }
            } else {
                Import.AddWarning("Wedge", $"'{t}' is invalid");
            }
        }

        private void ApplyOctaveShift(OctaveShift o, long offset, Direction dir) {
            Import.AddChunk(CurrentBeat + offset);
            var t = o.Type.ToLowerInvariant();
            if (t is "up" or "down") {
                // The octave size goes into Val1 and the direction into the Up or Down flag. The
                // span stays open until a stop or continue with the same number stretches it.
                var newOctaveSpan = CreateSpan<OctaveSpan>(CurrentBeat + offset, dir, o);
                newOctaveSpan.Val1 = o.Size;
                newOctaveSpan.Number = o.Number;
                newOctaveSpan.Flags |= t == "up" ? SpanFlag.Up : SpanFlag.Down;
            } else if (t is "stop" or "continue") {
                var spanMatch = ExtendSpanNumber<OctaveSpan>(CurrentBeat + offset, o.Number);
                if (spanMatch == null) {
                    Import.AddWarning("Octave", $"{o.Number} does not exist");
                    return;
                }

                if (t == "stop") {
                    spanMatch.Flags |= SpanFlag.Stop;
                }
            } else {
                Import.AddWarning("OctaveShift", $"'{t}' is invalid");
            }
        }

        private TupletSpan GetTuplet(Note note) {
            // Finds the tuplet span on the note's staff that starts at the note's beat or contains
            // it.
            return GetSpanStaff<TupletSpan>(note.MarkMeasureStaffId, ts => ts.BeatNumber == note.BeatNumber || ts.ContainsBeatNumber(note.BeatNumber));
        }

        /// <summary>
        /// Returns without change when no tuplet span covers the note. Actual and Normal are only
        /// filled when unset, so the first note's values win. For three eighths in the time of two:
        /// actual count 3, normal count 2, both with an eighth length.
        /// </summary>
        public void ApplyTimeModification(TimeModification tm, Note note) {
            var ts = GetTuplet(note);
            if (ts == null) return;
            var fragment = note.BeatFragment;
            var dotCount = note.DotCount;
            if (!string.IsNullOrWhiteSpace(tm.NormalType?.Value)) {
                // A normal-type element replaces the note's own fragment, and its normal-dot count
                // replaces the note's dots.
                fragment = MusicXmlAnnotations.GetBeatFragment(Import, tm.NormalType.Value);
                dotCount = (byte)tm.NormalDot.Count;
            }
            ts.Actual ??= new NoteLength(fragment, dotCount, (ushort)tm.ActualNotes.Value);
            ts.Normal ??= new NoteLength(fragment, dotCount, (ushort)tm.NormalNotes.Value);
        }

        public void ApplyLyrics(Lyric l, Note note) {
            // Creates a separate lyric span for each lyric element, starting at the note and
            // lasting its duration.
            var lyric = CreateSpan<LyricSpan>(new[] { note });

            // A missing or non-numeric verse number leaves Number unset.
            if (l.Number != null && uint.TryParse(l.Number, out var sNum)) lyric.Number = sNum;
            lyric.Flags |= GetFontFlags(l.Text, lyric.Flags);
            lyric.Flags |= GetPlacementFlag(l.Placement);
            if (l.Laughing != null) lyric.Flags |= SpanFlag.Laughing;
            if (l.Humming != null) lyric.Flags |= SpanFlag.Humming;
            if (l.PrintObject == false) lyric.Flags |= SpanFlag.Hide;
            if (l.Syllabic != null) {
                var syl = l.Syllabic.Value.ToLowerInvariant();
                if (syl == "begin") {
                    lyric.Flags |= SpanFlag.Begin;
                } else if (syl == "middle") {
                    lyric.Flags |= SpanFlag.Middle;
                } else if (syl == "end") {
                    lyric.Flags |= SpanFlag.End;
                } else if (syl != "single") {
                    Import.AddUnsupported($"Lyric.Syllabic.{syl}");
                }
            }
            if (l.Extend != null) {
                var ext = l.Extend.Type?.ToLowerInvariant();
                // An extend element without a type counts as a start, and continue maps to Resume.
                if (ext is "start" or null) {
                    lyric.Flags |= SpanFlag.Start;
                } else if (ext == "stop") {
                    lyric.Flags |= SpanFlag.Stop;
                } else if (ext == "continue") {
                    lyric.Flags |= SpanFlag.Resume;
                } else {
                    Import.AddUnsupported($"Lyric.Extend.{ext}");
                }
            }
            if (l.Elision != null) {
                // The elision text is used, with the SMuFL attribute as fallback. Only the first
                // character is stored, and longer text adds a warning.
                var el = string.IsNullOrWhiteSpace(l.Elision.Value) ? l.Elision.Smufl : l.Elision.Value;
                if (!string.IsNullOrWhiteSpace(el)) {
                    lyric.Elision = el.ToCharArray()[0];
                    if (el.Length > 1) {
                        Import.AddWarning("Elision", $"'{el}' is not a character");
                    }
                }
            }
            if (l.Name != null) {
                // The name is parsed case-insensitively as a song section. An unknown name is only
                // logged.
                if (Enum.TryParse<SongSection>(l.Name, true, out var songSection)) {
                    lyric.Section = songSection;
                } else {
                    ZContexts.Information(Log, "[LYRIC] unknown name type {name}", l.Name);
                }
            }

            if (l.TimeOnly != null) {
                // Comma-separated digits are combined with the first entry as the ones digit, so
                // "1,2,3" gives 1 + 20 + 300 = 321. An entry that is not a single digit is
                // reported and skipped without advancing the factor, so "1,x,3" gives 1 + 30 = 31.
                var digits = l.TimeOnly.Split(",").ToList();
                var finalNum = 0U;
                var factor = 1U;
                foreach (var d in digits) {
                    if (!uint.TryParse(d, out var dNum) || dNum >= 10) {
                        Import.AddUnsupported($"Lyric.TimeOnly.{d}");
                        continue;
                    }
                    finalNum += factor * dNum;
                    factor *= 10;
                }
                lyric.Val2 = finalNum;
            }

            // A null text value is stored as an empty string.
            SetSpanText(lyric, l.Text.Value ?? "");
        }

        public void ApplyTuplet(Tuplet tuplet, params Note[] notes) {
            // A start reuses the tuplet already covering the first note, or creates one from the
            // notes. Actual and Normal are only filled when still unset, so whichever runs first,
            // ApplyTuplet or ApplyTimeModification, keeps its values.
            var t = tuplet.Type.ToLowerInvariant();
            if (t == "start") {
                var ts = GetTuplet(notes.First()) ?? CreateSpan<TupletSpan>(notes);
                ts.Number = tuplet.Number;
                if (tuplet.Bracket == true) ts.Flags |= SpanFlag.Bracket;
                if (tuplet.ShowType != null) {
                    var st = tuplet.ShowType.ToLowerInvariant();
                    if (st == "actual") ts.Flags |= SpanFlag.ShowTypeActual;
                    else if (st == "both") ts.Flags |= SpanFlag.ShowTypeActual | SpanFlag.ShowTypeNormal;
                    else if (st != "none") Import.AddUnsupported($"Tuplet.ShowType.{st}");
                }
                if (tuplet.ShowNumber != null) {
                    var sn = tuplet.ShowNumber.ToLowerInvariant();
                    if (sn == "actual") ts.Flags |= SpanFlag.ShowNumActual;
                    else if (sn == "both") ts.Flags |= SpanFlag.ShowNumActual | SpanFlag.ShowNumNormal;
                    else if (sn != "none") Import.AddUnsupported($"Tuplet.ShowNumber.{sn}");
                }
                ts.Actual ??= MusicXmlAnnotations.GetTupletNormalActualBeats(Import, tuplet.TupletActual);
                ts.Normal ??= MusicXmlAnnotations.GetTupletNormalActualBeats(Import, tuplet.TupletNormal);
                return;
            }
            if (t == "stop") {
                // A stop stretches the tuplet to the first note's beat and records that note's id
                // as StopId.
                var spanMatch = ExtendSpanNumber<TupletSpan>(notes.First().BeatNumber, tuplet.Number);
                if (spanMatch == null) {
                    Import.AddWarning("Tuplet", $"{tuplet.Number} does not exist");
                    return;
                }
                spanMatch.StopId = notes.First().GetScoreUuid();
                spanMatch.Flags |= SpanFlag.Stop;
                return;
            }
            Import.AddUnsupported($"Tuplet.{t}");
        }

        private SpanFlag GetPlacementFlag(string p) {
            // "over" and "under" are accepted as aliases. Null and whitespace give None without a
            // report.
            if (p == null) return SpanFlag.None;
            p = p.ToLowerInvariant();
            if (p is "above" or "over") return SpanFlag.Above;
            if (p is "below" or "under") return SpanFlag.Below;
            if (!string.IsNullOrWhiteSpace(p)) Import.AddUnsupported($"Placement.{p}");
            return SpanFlag.None;
        }

        /// <summary>
        /// Maps orientation to curve direction: "over" sets Down and "under" sets Up. Null and
        /// whitespace give None, so ApplyTie can choose a default.
        /// </summary>
        private SpanFlag GetOrientationFlag(string orientation) {
            var o = orientation?.ToLowerInvariant();
            if (o is "above" or "over") return SpanFlag.Down;
            if (o is "below" or "under") return SpanFlag.Up;
            if (!string.IsNullOrWhiteSpace(o)) Import.AddUnsupported($"Tie.Orientation.{o}");
            return SpanFlag.None;
        }

        private SlipSpan CreateSlip(ISlipXml s, SlipType slipType, params Note[] notes) {
            // The line type is parsed as a SpanFlag name. Only elements that implement ITieSlurXml
            // add orientation and placement flags.
            var slipCurve = CreateSpan<SlipSpan>(notes);
            slipCurve.Slip = slipType;
            slipCurve.Number = s.Number;
            slipCurve.Color = s.Color;
            if (s.LineType != null) slipCurve.Flags |= MusicXmlAnnotations.ParseEnum<SpanFlag>(Import, s.LineType);
            if (s is ITieSlurXml sOrientable) {
                slipCurve.Flags |= GetOrientationFlag(sOrientable.Orientation);
                slipCurve.Flags |= GetPlacementFlag(sOrientable.Placement);
            }
            return slipCurve;
        }

        public void ApplyTie(Note start, Note stop, string placement, string orientation) {
            // The tie is a single-note span at start, and its duration is the beat distance to
            // stop. With no orientation, the stem and the note's position in its mark decide: stem
            // down gives Down, except the first note of a multi-note mark goes Up. Stem up gives
            // Up, except the last note goes Down. In a three-note chord with stem up, only the
            // last note's tie curves down.
            var tie = CreateSpan<SlipSpan>(start);
            tie.Slip = SlipType.Tie;
            tie.Flags |= GetOrientationFlag(orientation);
            if (string.IsNullOrWhiteSpace(orientation)) {
                if (start.Flags.HasFlag(NoteFlag.StemDown)) {
                    if (start.Mark.Notes.Count > 1 && start == start.Mark.Notes.First()) {
                        tie.Flags |= SpanFlag.Up;
                    } else {
                        tie.Flags |= SpanFlag.Down;
                    }
                } else {
                    if (start.Mark.Notes.Count > 1 && start == start.Mark.Notes.Last()) {
                        tie.Flags |= SpanFlag.Down;
                    } else {
                        tie.Flags |= SpanFlag.Up;
                    }
                }
            }

            tie.Flags |= GetPlacementFlag(placement);
            tie.BeatDuration = stop.BeatNumber - start.BeatNumber;
            tie.StopId = stop.GetScoreUuid();
        }

        public void ApplySlip(ISlipXml s, params Note[] notes) {
            var t = s.Type.ToLowerInvariant();
            // The slip type comes from the element's runtime class name. Ties are rejected because
            // they must go through ApplyTie.
            var slipType = s.GetType().Name.ToLowerInvariant() == "tied"
                ? SlipType.Tie
                : MusicXmlAnnotations.ParseEnum<SlipType>(Import, s.GetType().Name);
            if (slipType == SlipType.Tie) throw new SystemException("Use ApplyTie");
            if (t == "start") {
                var slip = CreateSlip(s, slipType, notes);
                slip.Flags |= SpanFlag.Start;
                return;
            }
            if (t is "stop" or "continue") {
                // A stop or continue stretches the latest slip of the same type and number. An
                // unmatched one is silently ignored. StopId is only recorded when exactly one note
                // is given.
                var spanMatch = ExtendSpanNumber<SlipSpan>(notes.First().BeatNumber,
                    s.Number, tss => tss.Slip == slipType);
                if (spanMatch != null) {
                    if (t == "stop") {
                        spanMatch.Flags |= SpanFlag.Stop;
                        if (notes.Length == 1) {
                            spanMatch.StopId = notes.First().GetScoreUuid();
                        }
                    }
                }
                return;
            }
            Import.AddUnsupported($"Tuplet.{s.GetType().Name}.{t}");
        }
        #endregion
        #region Format
        private long GetFontSize(string fs) {
            return WordsSpan.GetFontSize(fs);
        }

        /// <summary>
        /// ORs style flags into flags. Overline, underline and line-through count when their line
        /// count is above zero.
        /// </summary>
        private SpanFlag GetFontFlags(IScoreFontXml xml, SpanFlag flags = SpanFlag.None) {
            if (xml.FontWeight?.ToLowerInvariant() == "bold") flags |= SpanFlag.Bold;
            if (xml.FontStyle?.ToLowerInvariant() == "italic") flags |= SpanFlag.Italic;
            if (xml.Overline.GetValueOrDefault() > 0) flags |= SpanFlag.Overline;
            if (xml.Underline.GetValueOrDefault() > 0) flags |= SpanFlag.Underline;
            if (xml.LineThrough.GetValueOrDefault() > 0) flags |= SpanFlag.LineThrough;

            return flags;
        }

        private WordsSpan CreateWordsSpan(long beat, Direction d, IScoreFontXml xml, string text, SpanFlag flags = SpanFlag.None) {
            // The font size goes into Val1 and the font style flags are added to the caller's
            // flags. Symbol spans use this path with SpanFlag.Symbol.
            var span = CreateSpan<WordsSpan>(beat, d, xml);
            SetSpanText(span, text);
            span.Val1 = GetFontSize(xml.FontSize?.ToLowerInvariant());
            span.Flags |= GetFontFlags(xml, flags);

            return span;
        }
        #endregion
        /// <summary>
        /// Returns true only when a metronome was applied, which tells Convert to ignore the
        /// direction's sound tempo. Children are handled in document order before the single-valued
        /// elements.
        /// </summary>
        private bool ApplyDirectionType(Direction d, DirectionType dt, long offset) {
            var wasCovered = false;
            foreach (var annot in dt.Children) {
                if (annot is Segno segno) {
                    ApplySegno(segno, offset);
                    continue;
                }
                if (annot is Coda coda) {
                    ApplyCoda(coda, offset);
                    continue;
                }
                if (annot is Rehearsal rehearsal) {
                    ApplySongSectionHeading(rehearsal.Value, offset);
                    continue;
                }
                if (annot is Words words) {
                    // Words are tried as a song-section heading first, then as jump text such as
                    // "D.C. al Fine". Only text matching neither becomes a plain words span.
                    if (!string.IsNullOrWhiteSpace(words.Value) && !TryApplySongSectionHeading(words.Value, offset) && !ApplySegnoCodaText(words.Value, offset)) {
                        CreateWordsSpan(CurrentBeat + offset, d, words, words.Value);
                    }
                    continue;
                }
                if (annot is Symbol symbol) {
                    CreateWordsSpan(CurrentBeat + offset, d, symbol, symbol.Value, SpanFlag.Symbol);
                    continue;
                }
                Import.AddUnsupported($"Direction.{annot.GetType().Name}");
            }

            if (dt.Metronome != null) {
                // The new tempo is computed from the tempo in force at CurrentBeat, without the
                // offset, and then placed at CurrentBeat+offset.
                var currentTempo = ScorePart.GetTempoAtBeatNumber(CurrentBeat);
                var results = MetronomeMath.GetTempo(dt.Metronome, currentTempo.Bpm, currentTempo.Qpb);
                var noteBpm = results.Item1;
                var q = results.Item2;
                ChangeBpm(noteBpm, q, offset);

                wasCovered = true;
            }
            if (dt.Pedal != null) ApplyPedal(dt.Pedal, offset, d);
            foreach (var dynamics in dt.Dynamics) ApplyDynamics(dynamics, offset, d);
            if (dt.OctaveShift != null) ApplyOctaveShift(dt.OctaveShift, offset, d);
            if (dt.Wedge != null) ApplyWedge(dt.Wedge, offset, d);
            if (dt.Dashes != null) Import.AddUnsupported($"Direction.Dashes");
            if (dt.Bracket != null) Import.AddUnsupported($"Direction.Bracket");
            if (dt.HarpPedals != null) Import.AddUnsupported($"Direction.HarpPedals");
            if (dt.Damp != null) Import.AddUnsupported($"Direction.Damp");
            if (dt.DampAll != null) Import.AddUnsupported($"Direction.DampAll");
            if (dt.Eyeglasses != null) Import.AddUnsupported($"Direction.Eyeglasses");
            if (dt.StringMute != null) Import.AddUnsupported($"Direction.StringMute");
            if (dt.Scordatura != null) Import.AddUnsupported($"Direction.Scordatura");
            if (dt.Image != null) Import.AddUnsupported($"Direction.Image");
            if (dt.PrincipalVoice != null) Import.AddUnsupported($"Direction.PrincipalVoice");
            if (dt.Percussion.Any()) Import.AddUnsupported($"Direction.Percussion");
            if (dt.AccordionRegistration != null) Import.AddUnsupported($"Direction.AccordionRegistration");
            if (dt.StaffDivide != null) Import.AddUnsupported($"Direction.StaffDivide");
            if (dt.OtherDirection != null) Import.AddUnsupported($"Direction.OtherDirection");
            return wasCovered;
        }

        private void ApplyCoda(Coda coda, long offset = 0, string codaId = null) {
            // A coda without an id gets count+1, so the third coda becomes "3". An id already used
            // earlier, given or generated, is warned about and no jump is added.
            codaId ??= (_codaIds.Count + 1).ToString();
            if (_codaIds.Contains(codaId)) {
                Import.AddWarning("Coda", "More than one with the same ID");
                return;
            }
            _codaIds.Add(codaId);
            AddJump(JumpType.Coda, CurrentBeat + offset).StartId = codaId;
        }

        private void ApplySegno(Segno segno, long offset = 0, string segnoId = null) {
            // Same id rules as ApplyCoda, applied to segno jumps.
            segnoId ??= (_segnoIds.Count + 1).ToString();
            if (_segnoIds.Contains(segnoId)) {
                Import.AddWarning("Segno", "More than one with the same ID");
                return;
            }
            _segnoIds.Add(segnoId);
            AddJump(JumpType.Segno, CurrentBeat + offset).StartId = segnoId;
        }

        private bool TryApplySongSectionHeading(string text, long offset) {
            // Numeric text is rejected first because Enum.TryParse accepts numeric strings. This
            // parse is case-sensitive, unlike the lyric section parse.
            if (StringUtils.IsNumeric(text) || !Enum.TryParse(text, out SongSection section)) return false;
            Import.AddSection(CurrentBeat + offset, section);
            ApplySongSectionHeading(text, offset);
            return true;
        }

        private void ApplySongSectionHeading(string text, long offset) {
            // The heading is recorded on the import and also added to the score as a words heading
            // at the same beat.
            Import.AddHeading(CurrentBeat + offset, text);
            WordsSpan.AddHeadingToScore(ScorePart, CurrentBeat + offset, text);
        }

        /// <summary>
        /// For when "Segno" and "Coda" are written as text.
        /// </summary>
        private bool ApplySegnoCodaText(string text, long offset) {
            // Lowercases the text and strips dots and spaces, so "D.S. al Fine" becomes
            // "dsalfine". The specific patterns are tested before the generic "alfine" suffix so
            // they win. The original text is kept as the span's label.
            var t = text.ToLowerInvariant().Replace(".", "").Replace(" ", "");
            if (t.Contains("dcalcoda")) {
                AddJump(JumpType.DcAlCoda, CurrentBeat + offset, text);
            } else if (t.Contains("dcalfine")) {
                AddJump(JumpType.DcAlFine, CurrentBeat + offset, text);
            } else if (t.Contains("dsalfine")) {
                AddJump(JumpType.DsAlFine, CurrentBeat + offset, text);
            } else if (t.EndsWith("alfine")) {
                AddJump(JumpType.AlFine, CurrentBeat + offset, text);
            } else if (t == "fine" || text == "{fine}fine") {
                AddJump(JumpType.Fine, CurrentBeat + offset, text);
            } else if (t.Contains("tocoda")) {
                AddJump(JumpType.ToCoda, CurrentBeat + offset, text);
            } else if (t.Contains("dsalcoda")) {
                AddJump(JumpType.DsAlCoda, CurrentBeat + offset, text);
            } else if (t == "coda" || t == "{coda}coda") {
                AddJump(JumpType.Coda, CurrentBeat + offset, text);
            } else if (t == "segno" || t == "{segno}segno") {
                AddJump(JumpType.Segno, CurrentBeat + offset, text);
            } else return false;
            return true;
        }

        private JumpSpan AddJump(JumpType jump, long beat, string text = null) {
            // Marks a "Jump" segment, then adds a jump span at the beat with an empty staff list,
            // which ties the jump to no particular staff.
            Import.AddSegment(beat, "Jump");
            var span = CreateSpan<JumpSpan>(beat);
            span.JumpType = jump;
            if (!string.IsNullOrWhiteSpace(text)) SetSpanText(span, text);
            return span;
        }

        private TS CreateSpan<TS>(long beat, Direction d, IScoreSpanXml xml = null) where TS : ScorePartSpan, new() {
            // A direction with no staff element is placed on staff 1. Its placement attribute adds
            // Above or Below.
            var staffNum = d.Staff?.Value ?? 1;
            var span = CreateSpan<TS>(beat, staffNum, xml);
            span.Flags |= GetPlacementFlag(d.Placement);
            return span;
        }

        private TS CreateSpan<TS>(long beat, uint? staffNum = null, IScoreSpanXml xml = null) where TS : ScorePartSpan, new() {
            // Converts a one-based staff number to a zero-based id. Null gives an empty staff
            // list.
            return CreateSpan<TS>(beat, staffNum == null ? new List<ushort>() : new List<ushort>() { (ushort)(staffNum.Value - 1) }, xml);
        }

        private TS CreateSpan<TS>(long beat, List<ushort> staffIds, IScoreSpanXml xml = null) where TS : ScorePartSpan, new() {
            var span = ScorePart.AddSpanType<TS>(beat, staffIds.Select(s => (long)s).ToArray());
            // The color is copied from the XML element when one is given.
            if (xml != null) span.Color = xml.Color;
            return span;
        }

        private TS CreateSpan<TS>(params Note[] notes) where TS : ScorePartSpan, ISpanNotes, new() {
            // The span starts at the first note's beat on that note's staff, lasts as long as the
            // longest given note, and stores the first note's id as StartId.
            var firstNote = notes.First();
            var span = ScorePart.AddSpanType<TS>(firstNote.BeatNumber, firstNote.MarkMeasureStaffId);
            span.BeatDuration = notes.Max(x => x.BeatDuration);
            span.StartId = firstNote.GetScoreUuid();
            return span;
        }

        private void ApplyPartSymbol(PartSymbol ps) {
            // The bracket name is parsed case-insensitively. Top and bottom staff numbers are
            // one-based and default to the lowest and highest staff ids. Both ends of the range
            // are included.
            if (!Enum.TryParse<StaffBracket>(ps.Value, true, out var bracket)) {
                Import.AddWarning("PartSymbol", $"Unknown bracket symbol '{ps.Value}'");
                return;
            }
            var topStaffId = ps.TopStaff.HasValue ? ps.TopStaff.Value - 1 : _staves.Min(s => s.Staff.Id);
            var botStaffId = ps.BottomStaff.HasValue ? ps.BottomStaff.Value - 1 : _staves.Max(s => s.Staff.Id);
            foreach (var staff in _staves) {
                if (staff.Staff.Id >= topStaffId && staff.Staff.Id <= botStaffId) {
                    staff.Staff.Bracket = bracket;
                }
            }
        }

        public static KeySignature GetKeySignature(Key key) {
            KeySignature ks = null;
            // Fifths take priority over key-step. An unknown mode name throws. A step-based key
            // takes its mode from the key-accidental, not from the mode element. With neither
            // fifths nor step, null is returned.
            var fifths = key.Fifths;
            var keyStep = key.Children.GetCollapsedNode<KeyStep>();
            var keyAlter = key.Children.GetCollapsedNode<KeyAlter>();
            var keyAccidental = key.Children.GetCollapsedNode<KeyAccidental>();
            var mode = SongKeyMode.Major;
            if (!string.IsNullOrWhiteSpace(key.Mode?.Value)) {
                var modeName = key.Mode.Value.ToTitleCase();
                if (!Enum.TryParse(modeName, out mode)) {
                    throw new ArgumentException("Unknown key mode " + modeName);
                }
            }
            if (fifths != null) {
                ks = new KeySignature(CircleOfFifths.GetNoteProperNameByFifths(
                    fifths.Value, mode), mode);
            } else if (keyStep != null) {
                var keyName = GetNoteValueAlter(keyStep.Value, keyAlter?.Value);
                var acc = keyAccidental == null ? AccidentalSymbol.None : AccidentalSymbols.ParseString(keyAccidental.Value);
                ks = new KeySignature(keyName, acc.ToSongKeyMode());
            } else return null;
            return ks;
        }

        internal void AddKeySignature(Key key) {
            // The key signature is set at the cursor. If no key can be built, a warning is added
            // and nothing else changes.
            var ks = GetKeySignature(key);
            if (ks == null) {
                Import.AddWarning("Key", $"Failed to get key from {key}");
                return;
            }
            ScorePart.SetKeySignature(CurrentBeat, ks);
        }

        public static TimeSignature CreateTimeSignature(Time time = null, TimeSignature cur = null) {
            // A missing beats or beat-type keeps the current signature's value, or the default of
            // a new TimeSignature. ushort.Parse throws on composite values such as "3+2".
            var ts = new TimeSignature();
            var beats = time != null ? time.Children.GetCollapsedNode<Beats>() : null;
            ts.Numerator = beats != null ? ushort.Parse(beats.Value) : cur?.Numerator ?? ts.Numerator;
            var beatType = time != null ? time.Children.GetCollapsedNode<BeatType>() : null;
            ts.Denominator = beatType != null ? ushort.Parse(beatType.Value) : cur?.Denominator ?? ts.Denominator;
            if (time?.Interchangeable != null) {
                beats = time.Interchangeable.Children.GetCollapsedNode<Beats>();
                beatType = time.Interchangeable.Children.GetCollapsedNode<BeatType>();
                ts.MakeInterchangeable(beats != null ? ushort.Parse(beats.Value) : (ushort?)null,
                    beatType != null ? ushort.Parse(beatType.Value) : (ushort?)null);
            }

            return ts;
        }

        internal void AddTimeSignature(Time time = null) {
            // The current signature comes from the tempo in force at the cursor, so a time element
            // with only one of beats or beat-type keeps the other.
            var ts = CreateTimeSignature(time, ScorePart.GetTempo(CurrentBeat).TimeSignature);
            ScorePart.SetTimeSignature(CurrentBeat, ts);
        }

        private uint GetStaffCount() {
            // The staff count is the largest of the staves element, staff-details numbers and note
            // staff numbers across all measures, at least 1.
            var numStaves = 1U;
            foreach (var m in _scorePartwise.Measure) {
                foreach (var c in m.Children) {
                    if (c is Attributes attrs) {
                        if (attrs.Staves != null) numStaves = Math.Max(numStaves, attrs.Staves.Value);
                        if (attrs.StaffDetails.Any())
                            numStaves = Math.Max(numStaves, attrs.StaffDetails.Max(s => s.Number ?? 1));
                    } else if (c is XmlNote note) {
                        if (note.Staff != null) numStaves = Math.Max(numStaves, note.Staff.Value);
                    }
                }
            }
            return numStaves;
        }

        private TransposeSpan AddTransposeSpan(Transpose t) {
            var chromatic = t.Chromatic.Value;
            // Returns null and adds no span when chromatic is 0 with no octave-change and no
            // double, so a diatonic-only transpose is dropped. The number attribute is used as a
            // one-based staff.
            if (chromatic == 0 && t.OctaveChange == null && t.Double == null) {
                return null;
            }
            var span = CreateSpan<TransposeSpan>(CurrentBeat, t.Number);
            span.TranspositionChange = new Transposition(chromatic, t.Diatonic?.Value ?? 0, t.OctaveChange?.Value ?? 0, t.Double != null);
            return span;
        }

        private void AddClef(Clef c) {
            var clefSign = ClefSigns.FromString(c.Sign.Value);
            if (clefSign == null) {
                Import.AddWarning("Clef", $"Unknown clef {c.Sign.Value}");
                return;
            }

            var clef = new MusicClef(clefSign.Value, c.Line?.Value != null ? (byte?)c.Line.Value : null,
                (sbyte)(c.ClefOctaveChange?.Value ?? 0));
            var matched = false;
            foreach (var staff in _staves) {
                // The clef number is one-based and compared with staff id + 1. A clef without a
                // number applies to every staff.
                if (c.Number != null && c.Number != staff.Staff.Id + 1) continue;
                staff.SetClefAtBeat(CurrentBeat, clef);
                matched = true;
            }

            // A clef number beyond the staff count aborts the conversion; for example, number 3 on
            // a two-staff part.
            if (!matched) throw new SystemException($"No matching clef staff for #{c.Number}");
        }

        private MeasureSpan AddMeasureSpan(MeasureStyleType style) {
            // Measure-style spans store the current measure index as StartId.
            var span = CreateSpan<MeasureSpan>(CurrentBeat);
            span.StyleType = style;
            span.StartId = CurrentMeasureIdx.ToString();
            return span;
        }

        private void SetMeasureStyle(MeasureStyle style) {
            // The multiple-rest count goes into Val1, and Val2 is 1 when symbols are used.
            if (style.MultipleRest != null) {
                var span = AddMeasureSpan(MeasureStyleType.MultipleRest);
                span.Val1 = style.MultipleRest.Value;
                span.Val2 = style.MultipleRest.UseSymbols == true ? 1 : 0;
            }
            if (style.MeasureRepeat != null) {
                if (style.MeasureRepeat.Type.ToLowerInvariant() == "start") {
                    var span = AddMeasureSpan(MeasureStyleType.MeasureRepeat);
                    if (style.MeasureRepeat.Slashes != null) span.Val1 = style.MeasureRepeat.Slashes;
                } else {
                    // A measure-repeat stop closes the latest measure-repeat started strictly
                    // before the cursor and records the measure index as StopId.
                    var span = GetSpanNumber<MeasureSpan>(null, s =>
                        s.StyleType == MeasureStyleType.MeasureRepeat && s.BeatNumber < CurrentBeat);
                    if (span != null) {
                        span.BeatDuration = CurrentBeat - span.BeatNumber;
                        span.StopId = CurrentMeasureIdx.ToString();
                    }
                        
                }
            }
            if (style.BeatRepeat != null) {
                if (style.BeatRepeat.Type.ToLowerInvariant() == "start") {
                    var span = AddMeasureSpan(MeasureStyleType.BeatRepeat);
                    if (style.BeatRepeat.SlashType != null) {
                        var note = new NoteLength(BeatFragments.FromString(style.BeatRepeat.SlashType.Value), (byte)style.BeatRepeat.SlashDot.Count);
                        span.Val1 = note.Value;
                    }
                    if (style.BeatRepeat.ExceptVoice.Any()) span.StartId = string.Join(",", style.BeatRepeat.ExceptVoice.Select(v => v.Value));
                    // Val2 packs the slash count times 10 plus 1 when dots are used, so 2 slashes
                    // with dots give 21. Voices that are excluded are stored in StartId, joined by
                    // commas.
                    if (style.BeatRepeat.Slashes != null || style.BeatRepeat.UseDots != null) span.Val2 = (style.BeatRepeat.Slashes ?? 0) * 10 + (style.BeatRepeat.UseDots == true ? 1 : 0);
                } else {
                    var span = GetSpanNumber<MeasureSpan>(null, s =>
                        s.StyleType == MeasureStyleType.BeatRepeat && s.BeatNumber < CurrentBeat);
                    if (span != null) span.BeatDuration = CurrentBeat - span.BeatNumber;
                }
            }
            if (style.Slash != null) {
                var span = AddMeasureSpan(MeasureStyleType.Slash);
                var note = new NoteLength(BeatFragments.FromString(style.Slash.SlashType.Value), (byte)style.Slash.SlashDot.Count);
                span.Val1 = note.Value;
                if (style.Slash.ExceptVoice.Any()) span.StartId = string.Join(",", style.Slash.ExceptVoice.Select(v => v.Value));
            }
        }

        private void SetAttributes(Attributes attrs) {
            // Divisions come first, so the key, time, clef and transpose changes below are
            // recorded after any divisions change at the same beat. A zero or missing divisions
            // value is ignored.
            if (attrs.Divisions != null && attrs.Divisions.Value > 0) {
                ScorePart.SetDivisions(CurrentBeat, (long)attrs.Divisions.Value);
            }

            foreach (var key in attrs.Key) {
                AddKeySignature(key);
            }

            foreach (var timeAttrs in attrs.Time) {
                AddTimeSignature(timeAttrs);
            }

            foreach (var clef in attrs.Clef) {
                AddClef(clef);
            }

            foreach (var transpose in attrs.Transpose) {
                AddTransposeSpan(transpose);
            }

            // Chunk markers are added after all changes are applied, one for each kind of
            // attribute present.
            if (attrs.Key.Any()) Import.AddChunk(CurrentBeat, "Key");
            if (attrs.Clef.Any()) Import.AddChunk(CurrentBeat, "Clef");
            if (attrs.Time.Any()) Import.AddChunk(CurrentBeat, "Time");

            if (attrs.PartSymbol != null) ApplyPartSymbol(attrs.PartSymbol);

            foreach (var style in attrs.MeasureStyle) {
                SetMeasureStyle(style);
            }

            if (attrs.Footnote != null) Import.AddUnsupported($"Attributes.Footnote");
            if (attrs.Level != null) Import.AddUnsupported($"Attributes.Level");
            if (attrs.Instruments != null) Import.AddUnsupported($"Attributes.Instruments");
            if (attrs.ForPart.Any()) Import.AddUnsupported($"Attributes.ForPart");
            if (attrs.Directive.Any()) Import.AddUnsupported($"Attributes.Directive");
        }
    }
}
