/*
 * Grades one practice attempt against an expected score part, keeping per-staff results, rollup
 * scores and a GradeTimer that tracks the current beat. LoadScorePartGrading builds the graded
 * staves and seeds LastGrade; live input then arrives through AddPlayedNote (presses and releases)
 * and UpdateCurrentBeatTime (stream clock). Both hand their IncrementalGrade to
 * FinishIncrementalGrade, which compiles it, stores it as LastGrade and rolls up the touched
 * measures. Grade replays a finished recording with IsServerRecreation set, then OnEnding trims
 * and rolls up. The level-up, level-down and retry members read the resulting scores, and nearly
 * every member needs Options to be set first.
 */
namespace Veldetro.Core.Grading.Graded
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using System.Text.Json.Serialization;
    using Core.Grading.Gradings;
    using Core.Grading.PracticePlanning;

    using Core.Recording;
    using Core.Songs;
    using Core.Songs.Scores;
    using Core.Songs.Scores.Segmentation;
    using Core.Songs.Scores.Signatures;
    using Core.Songs.Scores.Solos;
    using Core.Songs.Scores.Tempos;
    using Core.Skills.Levels;
    using Core.Sounds.Notes;
    using Core.Time;

    using IZ.Core.Contexts;
    using IZ.Core.Data;
    using IZ.Core.Data.Attributes;

    using DrillDowns;

    using IZ.Core.Exceptions;
    using IZ.Core.Utils;

    /// <summary>
    /// Maps to the table named "GradedAttempts".
    /// </summary>
    [Table(nameof(GradedAttempt) + "s")]
    public class GradedAttempt : ModelId, ICreatedAt, IGradedRange
    {
        /// <summary>
        /// Backing field for Timer, created lazily there and replaced by GetTimerForBeat or
        /// GetTimerForTime whenever grading moves on; each new timer receives the one it replaces.
        /// </summary>
        GradeTimer _gradeTimer;

        /// <summary>
        /// Falls back to true while Options is null, so UpdateCurrentBeatTime does no timing work
        /// before an attempt is loaded.
        /// </summary>
        [InputIgnore]
        internal bool WaitForMe => Options?.WaitForMe ?? true;

        [ApiDocs("[DB] the song which is played")]
#pragma warning disable 618
        [InputIgnore, JsonIgnore]
        public ScorePart ExpectedScorePart { get; set; }

        /// <summary>
        /// Set together with ExpectedScorePart and ExpectedScorePartScoreId by both
        /// LoadScorePartGrading and LoadExpectedParts.
        /// </summary>
        [InputIgnore]
        [MaxLength(16)]
        public string ExpectedScorePartId { get; set; }

        [MaxLength(64)]
        internal string Reason { get; set; }

        /// <summary>
        /// SongGenre falls back to this id when ExpectedScorePart is not attached.
        /// </summary>
        [InputIgnore]
        [MaxLength(128)]
        public string ExpectedScorePartScoreId { get; set; }

        public Score ExpectedScorePartScore { get; set; }

        [ApiDocs("[DB] each staff to be graded"), ApiFormat]
        public List<GradedStaff> Staves { get; set; } = new List<GradedStaff>();

        public List<UserScoreHistory> ScoreHistories { get; set; } = new List<UserScoreHistory>();

        /// <summary>
        /// Counted up without a bound, unlike the percentage-style scores below.
        /// </summary>
        [ApiDocs("Absolute number of points earned (unbounded)"), Observable]
        public ulong Points { get; set; }

        /// <summary>
        /// IsLevelDown and GetReasonsNotLevelUp compare this against Bips.FromFraction thresholds,
        /// so it is held in the units that conversion returns.
        /// </summary>
        [ApiDocs("0-1 rollup what is OVERALL score (Accuracy + Timing + Dynamics)?"), Observable]
        public short Score { get; set; }

        [ApiDocs("0-1 % represents notes hit (easiest score)"), Observable]
        public short Accuracy { get; set; }

        [ApiDocs("0-1 % both attack and release (medium score)"), Observable]
        public short Timing { get; set; }

        [ApiDocs("0-1 % volume and more advanced technique (advanced score)"), Observable]
        public short Dynamics { get; set; }

        /// <summary>
        /// GetReasonsNotLevelUp reads any positive value as "Hints given" at skill or speed zero or
        /// below.
        /// </summary>
        [Observable]
        public decimal TimingAttack { get; set; }

        [Observable]
        public decimal TimingRelease { get; set; }

        [Observable]
        public uint NotesHit { get; set; }

        [Observable]
        public uint NoteCount { get; set; }

        [Observable]
        public uint NotesExtra { get; set; }

        /// <summary>
        /// GetReasonsNotLevelUp fills this from Grading.GetSecondsPlayed when it is zero or less.
        /// </summary>
        [ApiDocs("Time playing this score (score might be Song or Exercise)"), Observable]
        public double Minutes { get; set; }

        /// <summary>
        /// Flattens the played notes of every staff and drops duplicates by PlayedNote equality, so
        /// a note shared by two staves is listed once; rebuilt on each read.
        /// </summary>
        [OutputIgnore, NotMapped]
        public List<PlayedNote> PlayedNotes => Staves.SelectMany(s => s.PlayedNotes)
            .Distinct()
            .ToList();

        [ApiDocs("[DB] specific options to apply to the grading session"), ApiFormat]
        public GradingOptions Options { get; set; }

        /// <summary>
        /// These three pass straight through to Options and throw while Options is null.
        /// </summary>
        public BeatRange BeatRange => Options.BeatRange;

        public MeasureRange MeasureRange => Options.MeasureRange;

        public double DifficultyMult => Options.DifficultyMult;

        /// <summary>
        /// Rebuilt on every read by walking staves, then measures, then marks.
        /// </summary>
        [NotMapped]
        public List<GradedMark> AllMarks => Staves.SelectMany(s => s.GradedMeasures)
            .SelectMany(m => m.GradedMarks)
            .ToList();

        /// <summary>
        /// Enum name of the skill, converted to snake case.
        /// </summary>
        [JsonIgnore]
        [Observable("skill")]
        public string Skill => Options.Skill.ToString()
            .ToSnakeCase();

        [JsonIgnore]
        [Observable("focus")]
        public GradingGroup Focus => Options.Focus;

        /// <summary>
        /// Turns the playable's difficulty into a fraction, maps it to a skill level and returns
        /// that level's name in snake case.
        /// </summary>
        [JsonIgnore]
        [Observable("difficulty")]
        public string Difficulty => SkillLevels.FromDifficultyFraction(Options.Playable.Difficulty.ToFraction())
            .ToString()
            .ToSnakeCase();

        /// <summary>
        /// Only the first practice key signature counts; with none, the result is an empty string.
        /// </summary>
        [JsonIgnore]
        [Observable("key_sig")]
        public string KeyName => Options.Playable.PracticeKeySignatures.FirstOrDefault()?.ToString() ?? "";

        /// <summary>
        /// Any hyphen in the score id marks the song as Chart, otherwise Standard; an id such as
        /// "abc-1" gives the Chart name in snake case.
        /// </summary>
        [JsonIgnore]
        [Observable("genre")]
        public string SongGenre => (ExpectedScorePart?.ScoreId ?? ExpectedScorePartScoreId).Contains("-")
            ? SongClassification.Chart.ToString()
                .ToSnakeCase()
            : SongClassification.Standard.ToString()
                .ToSnakeCase();

        /// <summary>
        /// In wait-for-me mode the attempt ends once the beat reaches BeatStop; otherwise it runs
        /// on for the Divisions of the last tempo, e.g. BeatStop 64 with Divisions 4 ends at beat
        /// 68.
        /// </summary>
        [JsonIgnore]
        public bool IsTimeComplete => Timer.CurrentBeat >= Options.BeatStop + (Options.WaitForMe
            ? 0
            : ExpectedScorePart.Tempos.Last()
                .Divisions);

        [JsonIgnore]
        public bool IsAttemptComplete => IsTimeComplete;

        /// <summary>
        /// True during the count-in, before the graded range begins.
        /// </summary>
        [JsonIgnore]
        public bool IsTimePreRoll => Timer.CurrentBeat < Options.BeatStart;

        /// <summary>
        /// First read starts the timer CountInBeats before BeatStart; e.g. BeatStart 16 with a
        /// 16-beat count-in measure starts at beat 0.
        /// </summary>
        [ApiDocs("Each staff may have a pending measure"), JsonIgnore]
        public GradeTimer Timer { get => _gradeTimer ?? (_gradeTimer = GetTimerForBeat(Options.BeatStart - CountInBeats)); }

        /// <summary>
        /// Latest compiled grade; it supplies the streak, pending notes and past notes for the next
        /// increment and for TrimDuration.
        /// </summary>
        [JsonIgnore]
        internal IncrementalGrade LastGrade { get; private set; }

        internal DrillDown DrillDown { get; private set; }

        public bool HasPendingDrillDown => LastGrade?.DrillDown.IsRequested ?? false;

        /// <summary>
        /// One measure's worth of beats in the tempo at BeatStart when Speed is positive, otherwise
        /// no count-in.
        /// </summary>
        internal long CountInBeats => Options.Speed > 0
            ? ExpectedScorePart.GetTempoAtBeatNumber(Options.BeatStart).MeasureBeatDuration
            : 0;

        /// <summary>
        /// Sixteen times the current tempo's Divisions, e.g. Divisions 4 gives 64 beats.
        /// </summary>
        internal long DrawBeatsAhead => ExpectedScorePart.GetTempoAtBeatNumber(Timer.CurrentBeat).Divisions * 4 * 4;

        /// <summary>
        /// Without an explicit realTime, the timer's time is looked up from the beat in the
        /// expected score part.
        /// </summary>
        GradeTimer GetTimerForBeat(long beat, decimal? realTime = default) => new GradeTimer(this, Staves, Options, beat, realTime ?? ExpectedScorePart.GetTimeOfBeatNumber(beat), _gradeTimer);
        /// <summary>
        /// Same as GetTimerForBeat, but the beat is derived from a stream time instead.
        /// </summary>
        GradeTimer GetTimerForTime(decimal time) => new GradeTimer(this, Staves, Options, ExpectedScorePart.GetBeatAtTime(time), time, _gradeTimer);


        /// <summary>
        /// Advances grading from the stream clock, reporting notes whose window closed since
        /// LastGrade; returns null when there is nothing new.
        /// </summary>
        internal IncrementalGrade UpdateCurrentBeatTime(decimal streamTime)
        {
            // In wait-for-me mode the clock does not drive grading, so only the last grade's hint
            // is recompiled.
            if (WaitForMe)
            {
                LastGrade?.Hint.CompileGrade(LastGrade);
                return null;
            }

            // Skips the update while the time is still before the next beat change and within 0.01
            // of the timer's time, e.g. current 2.000, stream 2.005 and next change 2.25.
            if (_gradeTimer != null && streamTime < _gradeTimer.NextBeatChangeTime && Math.Abs(streamTime - _gradeTimer.CurrentTime) < 0.01M)
            {
                return null;
            }

            _gradeTimer = GetTimerForTime(streamTime);

            // A note counts as missed when the previous grade held it as pending, it was never
            // hit, and the new timer no longer lists it as pending.
            var missedNotes = LastGrade == null
                ? new GradedNote[0]
                : LastGrade.PendingNotes
                    .Where(n => !n.IsHit && !Timer.PendingNotes.Contains(n))
                    .ToArray();

            var ret = new IncrementalGrade(this, LastGrade);
            ret.AddMissedNotes(true, missedNotes);

            return FinishIncrementalGrade(ret);
        }

        /// <summary>
        /// Prepares a fresh attempt: loads the playable into the options, attaches the score part,
        /// builds one GradedStaff per selected staff and seeds LastGrade.
        /// </summary>
        internal void LoadScorePartGrading(ScorePart scorePart, GradingOptions opts, DrillDown dd = null)
        {
            opts.LoadPlayable(scorePart);

            DrillDown = dd;
            ExpectedScorePart = scorePart;
            ExpectedScorePartId = scorePart.Id;
            ExpectedScorePartScoreId = scorePart.ScoreId;
            Options = opts;
            Staves.Clear();

            if (!scorePart.Staves.Any())
            {
                throw new InternalZException(Context, "No staves in track", null);
            }

            // When opts.Staff is set, only the staff with that Id is graded.
            for (var i = 0; i < scorePart.Staves.Count; i++)
            {
                if (opts.Staff != null && opts.Staff != scorePart.Staves[i].Id)
                {
                    continue;
                }

                Staves.Add(new GradedStaff(Context, scorePart.Staves[i], opts, this));
            }

            var numMeasures = Staves.First().GradedMeasures.Count;

            // Every graded staff must have the same measure count; the message lists each count,
            // e.g. "Measure count mismatch 12, 10".
            if (Staves.Any(s => s.GradedMeasures.Count != numMeasures))
            {
                throw new InternalZException(Context, "Measure count mismatch " +
                    string.Join(", ", Staves.Select(s => s.GradedMeasures.Count())), null);
            }

            // Seeds LastGrade with an empty compiled grade so the first real increment has a
            // predecessor.
            LastGrade = new IncrementalGrade(this).Compile();
        }

        /// <summary>
        /// Reattaches a score part to staves already in Staves, matching each one's StaffIndex to a
        /// score staff Id, rather than building new staves.
        /// </summary>
        internal void LoadExpectedParts(ScorePart scorePart)
        {
            ExpectedScorePart = scorePart;
            ExpectedScorePartId = scorePart.Id;
            ExpectedScorePartScoreId = scorePart.ScoreId;

            for (var i = 0; i < Staves.Count; i++)
            {
                if (Options.Staff != null && Options.Staff != Staves[i].StaffIndex)
                {
                    continue;
                }

                var staff = scorePart.Staves.FirstOrDefault(s => s.Id == Staves[i].StaffIndex);

                // A staff with no match is logged and left as it is instead of failing the whole
                // load.
                if (staff != null)
                {
                    Staves[i].LoadExpectedParts(staff, Options);
                }
                else
                {
                    ZContexts.Error(Log, "[ATTEMPT] missing staff {id}", Staves[i].StaffIndex);
                }
            }

            // The playable is loaded only after every staff has its expected parts.
            Options.LoadPlayable(ExpectedScorePart);
        }

        internal string AttemptText => Options.GetAttemptText(Reason);

        /// <summary>
        /// Names the drill-down's focus groups when one exists, otherwise uses the options' section
        /// heading.
        /// </summary>
        internal string SubHeadingText => DrillDown == null
            ? Options.SectionHeadingText
            : "Focus: " + string.Join(", ", GradingGroups.GetGroupNames(DrillDown.FocusGroup));

        /// <summary>
        /// Live attempts are trimmed to where play actually stopped; server recreations keep their
        /// full range. Either way the whole attempt is rolled up.
        /// </summary>
        internal void OnEnding()
        {
#pragma warning restore 618
            if (!Options.IsServerRecreation)
            {
                TrimDuration();
            }

            RollupRange();
        }

        /// <summary>
        /// The as-cast returns null when the playable is not a ScoreChunk.
        /// </summary>
        internal ScoreChunk GetChordleChunk() => SkillLevels.IsNew(Options.Skill)
            ? Options.Playable as ScoreChunk
            : null;

        /// <summary>
        /// FinishIncrementalGrade passes the latest grade's measure range here; OnEnding passes
        /// nothing.
        /// </summary>
        public void RollupRange(IScoreTimeRange timeRange = null) => ((IGradedObject)this).RollupChildren(timeRange);

        public List<IGradedObject> GradedChildren => Staves.Cast<IGradedObject>().ToList();

        /// <summary>
        /// Half a measure's duration in the tempo at the current beat.
        /// </summary>
        internal decimal GetMaxThinkTime() => ExpectedScorePart.GetTempoAtBeatNumber(Timer.CurrentBeat).MeasureTimeDuration / 2;

        /// <summary>
        /// Converts how long the player waited beyond half a measure into a timing offset. On or
        /// before BeatStart, or within the limit, it is zero; past the limit it is -0.01 minus the
        /// excess, clamped to -0.05. E.g. with a limit of 1.0, a wait of 1.02 gives -0.03 and a
        /// wait of 1.5 gives -0.05.
        /// </summary>
        internal decimal GetThinkTimeError(decimal realTime)
        {
            var noteTime = (realTime - Timer.CurrentTime) * Options.TempoMultiplier;
            var maxThinkTime = GetMaxThinkTime();

            return Math.Min(Math.Max(Timer.CurrentBeat <= Options.BeatStart
                    ? 0M
                    : (noteTime > maxThinkTime
                        ? -0.01M - (noteTime - maxThinkTime)
                        : 0M),
                -0.05M), 0.05M);
        }

        /// <summary>
        /// Notes held when wait-for-me last advanced; they are ignored on the next press so a chord
        /// still held down is not counted again.
        /// </summary>
        List<PlayedNote> _heldNotes = new List<PlayedNote>();

        /// <summary>
        /// Handles one press or release. In wait-for-me mode each press regrades the current beat's
        /// expected notes against all newly held notes and advances only when enough are hit.
        /// Otherwise a press is graded by the timer and a release refreshes its note's points.
        /// Every path except a wait-for-me release ends in FinishIncrementalGrade.
        /// </summary>
        internal IncrementalGrade AddPlayedNote(PlayedNote playedNote, bool notePressed, params PlayedNote[] pressedNotes)
        {
            var ret = new IncrementalGrade(this, LastGrade);
            var extraNotes = new List<PlayedNote>();

            if (WaitForMe)
            {
                if (!notePressed)
                {
                    return null;
                }

                // Recorded on the timer so the IsNew skill levels can count presses instead of
                // matching pitches.
                Timer.PressedNotes.Add(playedNote);

                var expectedNotes = Timer.PendingNotes.ToList();
                var expectedNotesRemaining = expectedNotes.ToList();

                var thinkTimeError = 0M;

                // Expected notes are cleared first because the whole chord is regraded from the
                // current presses each time.
                foreach (var n in expectedNotes)
                {
                    n.Clear();
                }

                // Only presses that are not yet graded and were not carried over from the last
                // advance take part in matching.
                var relevantNotes = pressedNotes
                    .Where(n => n.GradedNote == null && !_heldNotes.Contains(n))
                    .ToList();

                extraNotes.AddRange(relevantNotes);

                var realTime = relevantNotes.Max(n => n.TimeStart);

                if (!Options.IsServerRecreation)
                {
                    thinkTimeError = GetThinkTimeError(realTime);
                }

                // Greedy matching: each press takes the remaining expected note whose attack time
                // is nearest to its start; matched notes leave both lists, and i is stepped back
                // after RemoveAt.
                for (var i = 0; i < extraNotes.Count; i++)
                {
                    var pressedNote = extraNotes[i];
                    var matchingNotes = expectedNotesRemaining.Where(mn => mn.Matches(pressedNote))
                        .ToList();

                    if (matchingNotes.Any())
                    {
                        matchingNotes.Sort((a, b) => Math.Abs(a.ExpectedAttackTime - pressedNote.TimeStart)
                            .CompareTo(Math.Abs(b.ExpectedAttackTime - pressedNote.TimeStart)));

                        var matchingNote = matchingNotes.First();

                        if (!Options.IsServerRecreation)
                        {
                            // With no think-time error, the offset grows with repeated tries:
                            // (WaitForMeHit - 1) * 0.02, capped at 0.05, e.g. 3 gives 0.04 and 5
                            // gives 0.05.
                            pressedNote.Off = thinkTimeError == 0
                                ? Math.Min(0.05M, Math.Max(0, matchingNote.WaitForMeHit - 1) * 0.01M * 2)
                                : thinkTimeError;
                        }

                        matchingNote.Grade(pressedNote, LastGrade?.Streak ?? 0);
                        ret.AddHitNote(matchingNote);
                        expectedNotesRemaining.Remove(matchingNote);
                        extraNotes.RemoveAt(i);
                        i--;
                    }
                }

                // By default the beat advances only when every expected note was matched.
                var allHit = !expectedNotesRemaining.Any();

                if (SkillLevels.IsNew(Options.Skill))
                {
                    allHit = Timer.PressedNotes.Count >= expectedNotes.Count;
                }
                else if (Options.Skill == SkillLevel.SimplifiedBass)
                {
                    var chordNote = Timer.CurrentChunk.BassNote?.ToNoteName() ?? NoteName.None;
                    var chordNotePressedIndex = extraNotes.FindIndex(n => n.Pitch.NoteName == chordNote);

                    if (chordNotePressedIndex >= 0)
                    {
                        ret.AddBassNote(extraNotes[chordNotePressedIndex]);
                        extraNotes.RemoveAt(chordNotePressedIndex);
                    }
                }

                // Missed and extra notes are reported even when the beat advances.
                if (expectedNotesRemaining.Any() || extraNotes.Any())
                {
                    ret.AddMissedNotes(extraNotes.Any(), expectedNotesRemaining.ToArray());
                }

                ZContexts.Debug(Log, "[NOTES] {move}: hit {hit}/{missed} ({extra} extra)",
                    allHit ? "advance" : "stay",
                    ret.HitNotes.Count,
                    expectedNotesRemaining.Count,
                    extraNotes.Count);

                // The grade is compiled first and the timer is rebuilt only afterwards, anchored
                // at the latest press time.
                if (allHit)
                {
                    var grade = FinishIncrementalGrade(ret, extraNotes.ToArray());

                    _gradeTimer = GetTimerForBeat(Timer.CurrentBeat, realTime);

                    if (!SkillLevels.IsNew(Options.Skill))
                    {
                        foreach (var n in expectedNotes)
                        {
                            n.OnWaitForMeAdvanced();
                        }
                    }
                    // Remembers what was held at the advance, so those notes stay out of the next
                    // beat's matching.
                    _heldNotes = pressedNotes.ToList();

                    return grade;
                }
            }
            else if (notePressed)
            {
                // Only logs a warning; the note is still passed to the timer for grading.
                if (playedNote.GradedNote != null)
                {
                    ZContexts.Warning(Log, "[NOTE] pressed, but already graded..?");
                }

                // A null result means the note matched nothing pending and is scored as extra.
                var grade = Timer.GradeNote(playedNote, LastGrade?.Streak ?? 0);

                if (grade == null)
                {
                    extraNotes.Add(playedNote);
                }
                else
                {
                    ret.AddHitNote(grade.Item2);
                }
            }
            else if (playedNote.GradedNote != null)
            {
                // A release refreshes the points of the note it was graded against.
                playedNote.GradedNote.UpdatePointScore();
            }

            return FinishIncrementalGrade(ret, extraNotes.ToArray());
        }

        /// <summary>
        /// Compiles the increment with its extra notes, makes it LastGrade and rolls up only the
        /// measures it covers.
        /// </summary>
        IncrementalGrade FinishIncrementalGrade(IncrementalGrade ret, params PlayedNote[] extraNotes)
        {
            LastGrade = ret.Compile(extraNotes);
            RollupRange(new ScoreTimeRange(Context, LastGrade.MeasureRange));
            ZContexts.Debug(Log, "[GRADE] added: {@ret}", LastGrade);

            return LastGrade;
        }

        /// <summary>
        /// Regrades a recorded attempt with IsServerRecreation set. If any note carries a stored
        /// GradedNoteId or ExtraMarkId, those stored assignments are applied directly; otherwise
        /// the raw events are replayed through AddPlayedNote.
        /// </summary>
        internal GradedAttempt Grade(params PlayedNote[] nts)
        {
            Options.IsServerRecreation = true;

            var allNotes = nts.ToList();

            if (allNotes.Any(n => !string.IsNullOrWhiteSpace(n.GradedNoteId) || !string.IsNullOrWhiteSpace(n.ExtraMarkId)))
            {
                // Sorted by first event time because the streak depends on the order of play.
                allNotes.Sort((a, b) => a.Events.First().Time.CompareTo(b.Events.First().Time));

                var allMarks = Staves.SelectMany(s => s.GradedMeasures)
                    .SelectMany(m => m.GradedMarks)
                    .ToList();
                var allGradedNotes = allMarks.SelectMany(m => m.GradedNotes)
                    .ToList();

                // The streak rises with each graded-note assignment, even when the id is not
                // found, and resets to zero on an extra note.
                var lastStreak = 0;

                foreach (var allNote in allNotes)
                {
                    var hasGradedNote = !string.IsNullOrWhiteSpace(allNote.GradedNoteId);
                    var hasExtraNote = !string.IsNullOrWhiteSpace(allNote.ExtraMarkId);

                    if (hasGradedNote && hasExtraNote)
                    {
                        ZContexts.Warning(Log, "[GRADE] got both graded mark and error mark {pn}", allNote);
                    }
                    else if (hasGradedNote)
                    {
                        var gradedNote = allGradedNotes.FirstOrDefault(m => m.Id.Equals(allNote.GradedNoteId));

                        if (gradedNote != null)
                        {
                            gradedNote.Grade(allNote, lastStreak);
                        }
                        else
                        {
                            ZContexts.Warning(Log, "[GRADE] no graded note {id} at {ts} among {ids}",
                                allNote.GradedNoteId,
                                allNote.TimeStart,
                                allGradedNotes.Select(r => r.Id));
                        }

                        lastStreak++;
                    }
                    else if (hasExtraNote)
                    {
                        var mark = allMarks.FirstOrDefault(m => m.Id.Equals(allNote.ExtraMarkId));

                        if (mark != null)
                        {
                            mark.AddExtraNote(allNote);
                        }
                        else
                        {
                            ZContexts.Warning(Log, "[GRADE] no extra mark {id} at {ts} among {ids}",
                                allNote.ExtraMarkId,
                                allNote.TimeStart,
                                allMarks.Select(t => t.Id));
                        }

                        lastStreak = 0;
                    }
                    else
                    {
                        ZContexts.Warning(Log, "[GRADE] got neither graded mark nor error mark {pn}", allNote);
                    }
                }
            }
            else
            {
                // Every press and release is replayed in time order; held notes are tracked by
                // semitone, so pressing the same semitone again replaces the earlier entry.
                var allEvents = nts.SelectMany(n => n.Events)
                    .ToList();

                allEvents.Sort((a, b) => a.Time.CompareTo(b.Time));

                var heldNotes = new Dictionary<short, PlayedNote>();

                foreach (var ev in allEvents)
                {
                    // When not waiting, the timer is moved to the event's time before the note is
                    // applied.
                    if (!Options.WaitForMe)
                    {
                        _gradeTimer = GetTimerForTime(ev.Time);
                    }

                    if (ev.IsPressed)
                    {
                        heldNotes[ev.Note.Semitone] = ev.Note;
                    }
                    else
                    {
                        heldNotes.Remove(ev.Note.Semitone);
                    }

                    AddPlayedNote(ev.Note, ev.IsPressed, heldNotes.Values.ToArray());
                }
            }

            // Runs while IsServerRecreation is still true, so OnEnding skips trimming; the flag is
            // cleared afterwards.
            OnEnding();
            Options.IsServerRecreation = false;

            return this;
        }

        /// <summary>
        /// If play stopped before BeatStop, shrinks the range to just after the last graded
        /// expected note, or to the current beat when there is none, then drops grades outside it.
        /// E.g. BeatStop 64, current beat 40 and last past note at beat 36 give BeatStop 37.
        /// </summary>
        void TrimDuration(ICurrentTime time = null)
        {
            time ??= Timer;

            if (time.CurrentBeat < Options.BeatStop)
            {
                var lastExpectedNote = LastGrade?.PastNotes.LastOrDefault()?.ExpectedNote;

                Options.BeatStop = Math.Min(Options.BeatStop, lastExpectedNote == null
                    ? time.CurrentBeat
                    : lastExpectedNote.BeatNumber + 1);

                Options.MeasureStop = Math.Min(Options.MeasureStop, lastExpectedNote?.MarkMeasureId ?? time.CurrentMeasureIndex);
            }

            RemoveExtraGrades();
        }

        /// <summary>
        /// Removes measures outside MeasureRange and marks outside BeatRange; each index is stepped
        /// back after RemoveAt so no item is skipped.
        /// </summary>
        public void RemoveExtraGrades()
        {
            foreach (var staff in Staves)
            {
                for (var i = 0; i < staff.GradedMeasures.Count; i++)
                {
                    var measure = staff.GradedMeasures[i];

                    if (!Options.MeasureRange.ContainsValue(measure.MeasureIndex))
                    {
                        staff.GradedMeasures.RemoveAt(i);
                        i--;
                        continue;
                    }

                    for (var j = 0; j < measure.GradedMarks.Count; j++)
                    {
                        var mark = measure.GradedMarks[j];

                        if (!Options.BeatRange.ContainsBeat(mark.ExpectedMark))
                        {
                            measure.GradedMarks.RemoveAt(j);
                            j--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each read reruns the full level-up check.
        /// </summary>
        public bool IsRepeat => !IsLevelUp && !IsLevelDown;

        /// <summary>
        /// Returns null on a level-up. On a level-down the skill drops by one and the retry count
        /// resets; otherwise the count goes up by one. Changes are made on the result of
        /// CloneOptions.
        /// </summary>
        internal GradingOptions GetDefaultRetryOptions()
        {
            if (IsLevelUp)
            {
                return null;
            }

            var retryOptions = Options.CloneOptions();

            if (IsLevelDown)
            {
                retryOptions = retryOptions.WithSkillLevel(Options.Skill - 1);
                retryOptions.RetryAttempt = 0;
            }
            else
            {
                retryOptions.RetryAttempt = Options.RetryAttempt + 1;
            }

            ZContexts.Information(Log, "[RETRY] score={score} {opts}", Score, retryOptions);

            return retryOptions;
        }

        /// <summary>
        /// Collects the reasons the attempt falls short. Misses and extras are always checked. At
        /// skill or speed zero or below, hints and, for skill zero, slowness are added. At higher
        /// levels, reaching LevelUpScore clears every reason, while a lower score adds "Score too
        /// low" only when nothing else is listed.
        /// </summary>
        internal List<string> GetReasonsNotLevelUp()
        {
            var ret = new List<string>();

            if (NotesHit < NoteCount)
            {
                ret.Add($"Missed {NoteCount - NotesHit} notes");
            }

            if (NotesExtra > 0)
            {
                ret.Add($"Hit {NotesExtra} extra notes");
            }

            if (Options.Skill <= 0 || Options.Speed <= 0)
            {
                if (TimingAttack > 0)
                {
                    ret.Add("Hints given");
                }

                if (Options.Skill == 0)
                {
                    if (Minutes <= 0)
                    {
                        // Side effect: may store Minutes on the attempt.
                        Minutes = Grading.GetSecondsPlayed(this) / 60;
                    }

                    if (Minutes <= 0)
                    {
                        ZContexts.Warning(Log, "[BEGINNER] grade had no minutes, can't evaluate timing");
                    }
                    else
                    {
                        // The range's expected duration divided by the passing speed as a fraction
                        // is compared with Minutes * 60; e.g. 30 at speed 50 gives 60, so Minutes
                        // 1.5 (90) is too slow.
                        var passingMinutes = ExpectedScorePart.GetTimeDuration(Options.BeatRange) / (SkillLevels.SpeedToPassWaitForMe / 100M);
                        var userMinutes = (decimal)Minutes * 60M;

                        ZContexts.Debug(Log, "[BEGINNER] {userTime} < {passingTime} ??", userMinutes, passingMinutes);

                        if (userMinutes > passingMinutes)
                        {
                            ret.Add("Too slow");
                        }
                    }
                }
            }
            else 
            {
                if (Score >= Bips.FromFraction(UserSkillSong.LevelUpScore))
                {
                    ret.Clear();
                }
                else if (!ret.Any())
                {
                    ret.Add("Score too low");
                }
            }

            return ret;
        }

        /// <summary>
        /// Recomputes the reasons on each read, which can set Minutes.
        /// </summary>
        internal bool IsLevelUp => !GetReasonsNotLevelUp().Any();

        /// <summary>
        /// Never true at skill zero or below.
        /// </summary>
        internal bool IsLevelDown => Options.Skill > 0 && Score < Bips.FromFraction(UserSkillSong.LevelDownScore);

        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Passes null for both base-class arguments.
        /// </summary>
        public GradedAttempt() : base(null, null)
        {
        }
    }
}
