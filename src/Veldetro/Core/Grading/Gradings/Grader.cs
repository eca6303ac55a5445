/*
 * Grades a user's live playing of one score part, attempt by attempt, and draws the score as the
 * attempt moves forward. GradeSession starts an attempt and waits for the goal to finish, then
 * asks the trainer for the next options. Note press and release events from the recording stream
 * go to UpdateGrade. UpdateLoop runs once per frame: it advances the attempt's beat time, checks
 * whether the attempt has ended or needs a drill-down, and engraves beats that have come into
 * view. An ended attempt is submitted to the server and its grade compared with the local grade.
 * StartAttempt needs CurrentAttempt to be null, and EndAttemptNow sets it back to null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Graphing;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using System.Collections.Generic;
using Veldetro.Core.Engraving;
using Veldetro.Core.Grading.DrillDowns;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Recording;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings
{
	/// <summary>
	/// Holds one current attempt at a time and keeps every attempt it started in Attempts.
	/// </summary>
	public class Grader: LogicBase, IActivate
	{
		/// <summary>
		/// Note events are graded only when the grader is not paused, an attempt exists and the
		/// stream is recording.
		/// </summary>
		public bool IsActive => !IsPaused && CurrentAttempt != null && _stream?.IsActive == true;

		public UserScoreSession Session => Trainer.UserState.ScoreSession;

		/// <summary>
		/// Time of the beat whose number is the attempt's count-in beat count, or of beat 0 when
		/// there is no attempt. StartAttempt subtracts this from the start time.
		/// </summary>
		private decimal CountInTime => BeatToTime.GetTimeOfBeatNumber(
			ScorePart,
			CurrentAttempt?.CountInBeats ?? 0);

		public IPlayableTrainer Trainer { get; }
		public Songs.Scores.Score Score => ScorePart.Score;
		public ScorePart ScorePart => Trainer.ScorePart;

		internal ScoreEngraver Engraver { get; set; }

		// current grading state
		public GradedAttempt CurrentAttempt { get; private set; }
		public GradedAttempt LastAttempt { get; private set; }
		internal DrillDown CurrentDrillDown => CurrentAttempt?.DrillDown;
		public float Fps { get; private set; }
		/// <summary>
		/// Builds a new list on each read: every attempt except the current one whose options carry
		/// a drill-down attempt.
		/// </summary>
		internal List<GradedAttempt> CompletedDrillDowns =>
			Attempts.Where(a => a != CurrentAttempt && a.Options.DrillDownAttempt != null).ToList();
		public bool IsPaused
		{
			get => _isPaused;
			// Pausing stops an active recording. Unpausing restarts recording only if an attempt
			// exists. _requestedPause is also set, so a pause made during CaptureNotePresses still
			// holds when that method restores _isPaused.
			set
			{
				if (value && _stream.IsActive) _stream.StopRecording();
				else if (
					! value 
					&& !_stream.IsActive
					&& CurrentAttempt != null)
					_stream.StartRecording(false);

				_isPaused = value;
				_requestedPause = value;
			}
		}
		
		public List<GradedAttempt> Attempts { get; } = new List<GradedAttempt>();

		private readonly IGradedEngraver _engraving;
		private readonly IRecordingStream _stream;
		/// <summary>
		/// Next beat that look-ahead drawing has not reached. It is reset to the start beat for
		/// each attempt and advanced in blocks by EngraveBeats.
		/// </summary>
		private long _drawAt;
		private bool _isComplete;
		private bool _isEnded;
		private bool _isPaused;
		/// <summary>
		/// Pause state the user asked for, restored after CaptureNotePresses forces _isPaused on.
		/// </summary>
		private bool _requestedPause;
		/// <summary>
		/// Carried between attempts and written into Session before each CreateAttempt, then read
		/// back from it.
		/// </summary>
		private int _attemptCount;
		/// <summary>
		/// Raw stream time at the previous UpdateLoop, used to compute the per-frame delta.
		/// </summary>
		private decimal _lastTime;
		/// <summary>
		/// Ranges touched by grades. EngraveBeats drains one per call before it does any look-ahead
		/// drawing.
		/// </summary>
		private readonly Queue<BeatRange> _drawQueue = new Queue<BeatRange>();

		public Grader(
			IZContext context,
			IPlayableTrainer trainer,
			IRecordingStream stream,
			IGradedEngraver engraving,
			UserScoreSession session)
			: base(context)
		{
			Trainer = trainer;
			_stream = stream;
			_engraving = engraving;
			_stream.OnNotePressed += OnNotePressed;
			_stream.OnNoteReleased += OnNoteReleased;
			// Seeds the count from the session passed in, or 0 for null, while the Session
			// property reads the trainer's user state.
			_attemptCount = session?.AttemptCount ?? 0;
		}

		/// <summary>
		/// A null opts logs a warning and returns before any engraving hooks run. Each loop pass
		/// clears both flags and starts an attempt. It then waits for _isComplete, which only
		/// EndGoalNow sets. Unless the session was ended, the next options come from the trainer
		/// based on LastAttempt, and null stops the loop.
		/// </summary>
		public async ZTask GradeSession(GradingOptions opts)
		{
			if (opts == null)
			{
				ZContexts.Warning(Log, "Trainer provided NULL opts on first session");
				return;
			}

			if (_engraving != null)
			{
				await _engraving.OnSessionBegan(this);
			}

			Context.Analytics?.SelectContent("ScorePart", ScorePart.GetScoreUuid());

			do
			{
				_isComplete = false;
				_isEnded = false;
				
				await StartAttempt(opts, "Next Section");

				await ZTask.WaitUntil(() => _isComplete);
				
				if (_isEnded)
					break;

				opts = await Trainer.GetNextGradingOptions(LastAttempt);

			} while (opts != null);

			if (_engraving != null)
			{
				await _engraving.OnSessionEnded(this);
			}

			ZContexts.Information(Log, "[SESSION] grader complete");
		}

		/// <summary>
		/// Does at most one drawing step per call. A queued grade range is drawn first. Otherwise
		/// the next 256-beat block is drawn once current beat plus DrawBeatsAhead reaches _drawAt.
		/// Example: beat 100, ahead 32, _drawAt 256 gives 132 &lt; 256, so nothing is drawn.
		/// </summary>
		private bool EngraveBeats(long drawBeats = 256)
		{
			if (CurrentAttempt == null)
				return false;

			if (_drawQueue.TryDequeue(out var range))
			{
				EngraveRange(range);
				return true;
			}

			if (CurrentAttempt.Timer.CurrentBeat + CurrentAttempt.DrawBeatsAhead < _drawAt)
				return false;

			EngraveRange(new BeatRange(_drawAt, _drawAt + drawBeats));
			_drawAt += drawBeats;
			return true;
		}

		/// <summary>
		/// Clips the range to the attempt's BeatStop. For example, 256–512 with stop 300 becomes
		/// 256–300, and a range starting at or past the stop is skipped. Drawing is timed on the
		/// stream clock and warns above FpmsTarget.
		/// </summary>
		private void EngraveRange(BeatRange beatRange)
		{
			if (_engraving == null || CurrentAttempt == null)
				return;

			if (beatRange.Minimum >= CurrentAttempt.Options.BeatStop)
				return;

			if (beatRange.Maximum >= CurrentAttempt.Options.BeatStop)
				beatRange = new BeatRange(beatRange.Minimum, CurrentAttempt.Options.BeatStop);

			var before = _stream.CurrentTime;
			Engraver.Engrave(_engraving, beatRange);
			var elapsed = _stream.CurrentTime - before;
			if (elapsed > FpmsTarget)
				ZContexts.Warning(Log, "[ENGRAVE] {ms}ms {@range}", (int)elapsed, beatRange);
		}

		/// <summary>
		/// Throws when there is no stream or an attempt is still running, so callers must end the
		/// current attempt first.
		/// </summary>
		private async Task<GradedAttempt> StartAttempt(
			GradingOptions options,
			string reason,
			DrillDown drillDown = null)
		{
			if (_stream == null)
				throw new InternalZException(Context, "No stream to record from");
			if (CurrentAttempt != null)
				throw new InternalZException(Context, "Already have an attempt");

			ZContexts.Information(Log, "[ATTEMPT] start {reason}", reason);
			// Writes the carried count into the session so CreateAttempt continues from it, then
			// stores the session's updated count.
			Session.AttemptCount = _attemptCount;

			// create an attempt
			CurrentAttempt = Session.CreateAttempt(options, drillDown);
			CurrentAttempt.Reason = reason;
			_attemptCount = Session.AttemptCount;
			Attempts.Add(CurrentAttempt);
			// A fresh engraver is made per attempt, limited to this part's instrument and the
			// staff given in the options.
			Engraver = new ScoreEngraver(Context, Score, new EngravingOptions
			{
				Context = Context,
				Visualization = EngravingVisualization.InfiniteScroll,
				Flags = EngravingFlags.HideSections,
				IncludedInstruments = new List<InstrumentType> { ScorePart.Instrument },
				StaffIdx = options.Staff
			});
			Engraver.PrepareToGrade(CurrentAttempt);
			var startBeat = CurrentAttempt.Options.BeatStart;
			var countInTime = CountInTime;
			var startTime = BeatToTime.GetTimeOfBeatNumber(ScorePart, startBeat);
			// The stream offset is the start-beat time minus the count-in time. For example, a
			// start at 12 with a count-in of 2 gives an offset of 10.
			_stream.OffsetTime = startTime - countInTime;
			_stream.TempoMultiplier = CurrentAttempt.Options.TempoMultiplier;
			ZContexts.Information(
				Log,
				"[ATTEMPT] created #{num} {reason} level {skill} {measures} {beats} @{beat}",
				Session.AttemptCount,
				reason,
				CurrentAttempt.Options.Skill,
				CurrentAttempt.Options.MeasureRange,
				CurrentAttempt.Options.BeatRange,
				CurrentAttempt.Timer.CurrentBeat);

			// The engraving's attempt-start hook runs with grading paused, and it may end the
			// attempt.
			await CaptureNotePresses(g => g.OnAttemptBeginning(this, CurrentAttempt));
			// Play quit while the attempt began (its prompt up) ends it: nothing is left to draw or record.
			if (CurrentAttempt == null)
				return null;

			// draw the first range and start recording
			_drawAt = startBeat;
			// Draws the first look-ahead window directly, without the queue.
			EngraveRange(new BeatRange(startBeat, startBeat + CurrentAttempt.DrawBeatsAhead));
			// Recording starts and, if the user had paused, stops again at once, so the pause
			// carries into the new attempt.
			_stream.StartRecording(true);
			if (IsPaused)
				_stream.StopRecording();

			return CurrentAttempt;
		}

		/// <summary>
		/// Does nothing, not even calling runner, when there is no engraving. While runner runs,
		/// IsActive is false, so captured presses reach only the engraving's OnNotePressRelease and
		/// are never graded.
		/// </summary>
		private async ZTask CaptureNotePresses(Func<IGradedEngraver, ZTask> runner)
		{
			if (_engraving != null)
			{
				// temporarily enable capturing note presses for a banner button
				_stream.StartRecording(true);

				// pause the grading, but not engraving (which is running asyncronously)
				_requestedPause = _isPaused;
				_isPaused = true;
				await runner(_engraving);
				_isPaused = _requestedPause;
			}
		}

		/// <summary>
		/// Setting _isComplete releases the wait in GradeSession.
		/// </summary>
		private void EndGoalNow()
		{
			EndAttemptNow();
			_isComplete = true;
		}

		public void EndSessionNow()
		{
			// Set before ending the goal so GradeSession breaks out instead of asking the trainer
			// for more options.
			_isEnded = true;
			EndGoalNow();
		}

		/// <summary>
		/// Returns null when no attempt is running. CurrentAttempt is cleared before the engraving
		/// is notified and the stream stops, so IsActive is already false by then.
		/// </summary>
		private GradedAttempt EndAttemptNow(DrillDown forDrillDown = null)
		{
			if (_stream == null)
				throw new InternalZException(Context, "No stream to record from");
			if (CurrentAttempt == null)
				return null;

			var endedAttempt = CurrentAttempt;
			endedAttempt.OnEnding();
			ZContexts.Information(Log, "[GRADE] attempt {id}: {@attempt}", endedAttempt.Id, endedAttempt);

			LastAttempt = endedAttempt;
			CurrentAttempt = null;
			if (_engraving != null)
				_engraving.OnAttemptFinished(this, endedAttempt);

			// stop the grading, then stop the stream
			_stream.StopRecording();
			return endedAttempt;
		}

		/// <summary>
		/// Prunes and rolls up the attempt, then sends its distinct packed notes to the server. The
		/// server's attempt is added to the session and its points are reported. If the server
		/// grade differs from the local one, the differences are logged staff by staff, then by
		/// measure, mark and note.
		/// </summary>
		private async Task<GradingResult> SubmitAttempt(GradedAttempt endedAttempt, bool runSuggestion)
		{
			endedAttempt.RemoveExtraGrades();
			endedAttempt.RollupRange();
			var packedNotes = endedAttempt.PlayedNotes
				.Select(n => n.Pack(false))
				.Distinct()
				.ToList();
			// Logs an error when Distinct dropped packed notes, meaning two played notes packed to
			// the same value.
			if (packedNotes.Count != endedAttempt.PlayedNotes.Count){
				ZContexts.Error(Log, "[ATTEMPT] packed {count} notes from {total}: {@packed} {@notes}",
					packedNotes.Count, endedAttempt.PlayedNotes.Count, packedNotes, endedAttempt.PlayedNotes);
			}
			ZContexts.Debug(Log, "[ATTEMPT] submitting {@attempt}", endedAttempt);
			var result = await ZContexts.BeginRequest<GradeMutations>(Context)
				.GradeScoreAttempt(Session.Id, packedNotes, endedAttempt.Options)
				.Execute();
			result.Attempt.LoadExpectedParts(ScorePart);
			Session.AddCompletedAttempt(result.Attempt);
			Context.Analytics?.EarnPoints(result.Attempt.Points, (int)result.Attempt.Options.Skill).Forget();
			if (! Grading.EqualGrade(result.Attempt, endedAttempt)){
				ZContexts.Warning(Log, "[ATTEMPT] {num} unequal played {count} in {@attempt} from {@orig} opts {@opts}", 
					endedAttempt.Id,
					packedNotes.Count,
					result.Attempt,
					endedAttempt,
					endedAttempt.Options);
				if (endedAttempt.Staves.Count != result.Attempt.Staves.Count){
					ZContexts.Warning(Log, "[ATTEMPT] staves mismatch: local {local} -> server {server}", 
						endedAttempt.Staves.Count,
						result.Attempt.Staves.Count);
				}
				// Only staves present on both sides are compared.
				var staffCount = Math.Min(endedAttempt.Staves.Count, result.Attempt.Staves.Count);
				for (int staffIdx=0; staffIdx < staffCount; ++staffIdx){
					if (! Grading.EqualGrade(endedAttempt.Staves[staffIdx], result.Attempt.Staves[staffIdx])){
						ZContexts.Warning(Log, "[STAFF] {@diff}\n{local}\n{server}", 
							Grading.Diff(endedAttempt.Staves[staffIdx], result.Attempt.Staves[staffIdx]).Select(k => $"{k.Key}: {k.Value}"),
							endedAttempt.Staves[staffIdx],
							result.Attempt.Staves[staffIdx]);
					} else {
						ZContexts.Information(Log, "[STAFF] MATCH\n{local}\n{server}", 
							endedAttempt.Staves[staffIdx],
							result.Attempt.Staves[staffIdx]);
					}
					for (int measureIdx=0; measureIdx < result.Attempt.Staves[staffIdx].GradedMeasures.Count; ++measureIdx){
						var serverMeasure = result.Attempt.Staves[staffIdx].GradedMeasures[measureIdx];
						// Measures are matched by Id, not position; a server measure with no local
						// match is logged and skipped. Marks and notes below are matched the same
						// way.
						var localMeasure = endedAttempt.Staves[staffIdx].GradedMeasures.FirstOrDefault(me => me.Id.Equals(serverMeasure.Id));
						if (localMeasure == null){
							ZContexts.Warning(Log, "[MEASURE] local {id} missing from {ids}", 
								serverMeasure.Id, endedAttempt.Staves[staffIdx].GradedMeasures.Select(me => me.Id));
							continue;
						}
						if (! Grading.EqualGrade(localMeasure, serverMeasure)){
							ZContexts.Warning(Log, "[MEASURE] {@diff}\n{local}\n{server}", 
								Grading.Diff(localMeasure, serverMeasure).Select(k => $"{k.Key}: {k.Value}"),
								localMeasure, serverMeasure);
						} else {
							ZContexts.Information(Log, "[MEASURE] MATCH\n{local}\n{server}", localMeasure, serverMeasure);
						}
						for (int markIdx=0; markIdx < serverMeasure.GradedMarks.Count; ++markIdx){
							var serverMark = serverMeasure.GradedMarks[markIdx];
							var localMark = localMeasure.GradedMarks.FirstOrDefault(ma => ma.Id == serverMark.Id);
							if (localMark == null){
								ZContexts.Warning(Log, "[MARK] local {id} missing from measure {@mark}", 
									serverMark.Id, localMeasure);
								continue;
							}
							if (! Grading.EqualGrade(localMark, serverMark)){
								ZContexts.Warning(Log, "[MARK] {@diff}\n{local}\n{server}", 
									Grading.Diff(localMark, serverMark).Select(k => $"{k.Key}: {k.Value}"),
									localMark, serverMark);
							} else {
								ZContexts.Information(Log, "[MARK] MATCH\n{local}\n{server}", localMark, serverMark);
							}
							
							for (int noteIdx = 0; noteIdx < serverMark.GradedNotes.Count; ++noteIdx){
								var serverNote = serverMark.GradedNotes[noteIdx];
								var localNote = localMark.GradedNotes.FirstOrDefault(no => no.Id == serverNote.Id);
								if (localNote == null){
									ZContexts.Warning(Log, "[ATTEMPT] [NOTE] local {id} missing from mark {@mark}", 
										serverNote.Id, localMark);
									continue;
								}
								if (! Grading.EqualGrade(localNote, serverNote)){
									ZContexts.Warning(Log, "[NOTE] {@diff}\n{local}\n{server}", 
										Grading.Diff(localNote, serverNote).Select(k => $"{k.Key}: {k.Value}"),
										localNote, serverNote);
									continue;
								}
								ZContexts.Information(Log, "[NOTE] MATCH\n{local}\n{server}", localNote, serverNote);
							}
						}
					}
				}
				ZContexts.Information(Log, 
					"[ATTEMPT] notes1: {notes}", endedAttempt.Staves.First().GradedMeasures.SelectMany(m => m.GradedMarks).SelectMany(m => m.GradedNotes)
						.Select(n => n.ToString()));
				ZContexts.Information(Log, 
					"[ATTEMPT] notes2: {notes}", endedAttempt.Staves.Last().GradedMeasures.SelectMany(m => m.GradedMarks).SelectMany(m => m.GradedNotes)
						.Select(n => n.ToString()));
			} else 
				ZContexts.Information(Log, "[ATTEMPT] {id} completed {@attempt} opts {@opts}", endedAttempt.Id, result.Attempt, endedAttempt.Options);
			// Trainer state is updated before any replay starts, so the trainer always sees this
			// result.
			Trainer.UserState.UpdateGradingState(result, endedAttempt.ExpectedScorePart);

			// A server-suggested replay starts only when runSuggestion is set.
			if (runSuggestion && result.SuggestedReplay != null)
				await StartAttempt(result.SuggestedReplay, "Replay Section");
			else
				ZContexts.Information(Log, "[ATTEMPT] updated; no suggestions");

			return result;
		}

		private void RunDrillDown(DrillDown dd)
		{
			// The current attempt must end first because StartAttempt throws while one exists.
			var endedAttempt = EndAttemptNow(dd);
			if (endedAttempt == null)
				return;
			
			// Submission and the new attempt both run without being awaited.
			SubmitAttempt(endedAttempt, false).Forget();

			if (dd.Options == null)
				throw new SystemException("Drill down did not have options");
			StartAttempt(dd.Options, "Drill-Down", dd).Forget();
		}

		/// <summary>
		/// Submission is awaited before the trainer is asked, so the trainer reads state updated by
		/// this attempt.
		/// </summary>
		private async ZTask<GradingOptions> SubmitRetry(GradedAttempt attempt)
		{
			await SubmitAttempt(attempt, false);
			return await Trainer.GetRetryGradingOptions(attempt);
		}

		/// <summary>
		/// Submission and a one-second delay run together, so the next step waits at least one
		/// second. A failed submission is logged and treated like no retry, which completes the
		/// goal.
		/// </summary>
		private async ZTask ProgressAfterAttempt(GradedAttempt attempt)
		{
			var nextOptsTask = SubmitRetry(attempt);
			var delayTask = ZTask.Delay(1000);
			GradingOptions retryOpts = null;
			try
			{
				retryOpts = await nextOptsTask;
			}
			catch (Exception e)
			{
				ZContexts.Error(Log, "[GRADE] submit failed {error}", e.Message);
			}
			await delayTask;
			ZContexts.Information(Log, "[GRADE] submitted; ready for next {opts}", retryOpts);

			if (retryOpts == null)
			{
				// temporarily enable capturing note presses for a banner button
				await CaptureNotePresses(g => g.OnGoalComplete(this, attempt));
				EndGoalNow();
			}
			else
				await StartAttempt(retryOpts, "Restart Attempt");
		}

		/// <summary>
		/// Splits min..max into chunks of size. For example, 100..600 by 256 queues 100–356 and
		/// 356–600, then stops at 612. When max ≤ min, only a single-beat range at min is queued.
		/// </summary>
		private void QueueBeatDraw(long min, long max, long size = 256)
		{
			ZContexts.Verbose(Log, "[QUEUE] from {min} to {max} by {size}", min, max, size);
			if (max <= min)
			{
				_drawQueue.Enqueue(new BeatRange(min));
				return;
			}

			for (var at = min; at <= max; at += size)
			{
				ZContexts.Verbose(Log, "[DRAW] {at} {count}", at, at + Math.Min(size, max - at));
				_drawQueue.Enqueue(new BeatRange(at, at + Math.Min(size, max - at)));
			}
		}

		private void OnNotePressed(object sender, PlayedNote playedNote)
		{
			// The engraving sees every press first, and a true result consumes the press. After
			// the goal completes, presses are ignored.
			if (_engraving?.OnNotePressRelease(playedNote, true, _stream.PressedNotes.ToArray()) ?? false)
				return;
			if (_isComplete)
				return;

			playedNote.UpdateId(CurrentAttempt?.Id);
			ZContexts.Debug(Log, "[NOTE] beat {bn}", CurrentAttempt?.Timer.CurrentBeat);
			if (IsActive)
				UpdateGrade(playedNote, true);
		}

		private void OnNoteReleased(object sender, PlayedNote n)
		{
			if (_engraving?.OnNotePressRelease(n, false, _stream.PressedNotes.ToArray()) ?? false)
				return;
			if (_isComplete)
				return;

			ZContexts.Debug(Log, "[NOTE] released {@note}", n);
			if (IsActive)
				UpdateGrade(n, false);
		}

		public bool UpdateLoop()
		{
			// The delta is taken before the attempt check so _lastTime stays current between
			// attempts.
			var d = _stream.RawTime - _lastTime;
			_lastTime = _stream.RawTime;
			if (CurrentAttempt == null)
				return false;

			// Advancing time alone can produce a grade, which is queued for drawing.
			var grade = CurrentAttempt.UpdateCurrentBeatTime(_stream.CurrentTime);

			// run grade first, because upcoming engraving might rely on it
			if (CheckGradingEnded())
				return true;

			QueueGradeDraw(grade);
			// While the last grade's hint, advanced by this frame's delta, reports a group above
			// None, the engraving is told again with false.
			if (_engraving != null && CurrentAttempt?.LastGrade?.Hint.AddTime(d) > GradingGroup.None)
				_engraving.OnGradeUpdated(this, CurrentAttempt?.LastGrade, false);

			// draw newly exposed note area
			return EngraveBeats();
		}

		/// <summary>
		/// Skips grades that are null or have negative beats.
		/// </summary>
		private void QueueGradeDraw(IncrementalGrade grade)
		{
			if (grade == null || grade.BeatNumber < 0 || grade.BeatEnd < 0)
				return;
			QueueBeatDraw(grade.BeatNumber, grade.BeatEnd);
		}

		/// <summary>
		/// Negative beats are clamped to 0. With missed notes, the one whose expected pitch is the
		/// fewest semitones away is chosen. For example, of missed notes 2 and 5 semitones off, the
		/// one 2 semitones off is used, and the note is placed relative to it.
		/// </summary>
		private ZPoint GetPositionOfExtraNote(long beatNumber, NotePitch notePitch, params GradedNote[] missedNotesArr)
		{
			if (beatNumber < 0)
				beatNumber = 0;

			if (! missedNotesArr.Any())
				return Engraver.GetWorldPositionOfNote(beatNumber, notePitch);

			var missedNotes = missedNotesArr.ToList();
			missedNotes.Sort((a, b) => Math.Abs(a.ExpectedNote.Pitch.GetSemitoneDistanceFrom(notePitch))
				.CompareTo(Math.Abs(b.ExpectedNote.Pitch.GetSemitoneDistanceFrom(notePitch))));
			var missedNote = missedNotes.First();
			var semitoneDistance = missedNote.ExpectedNote.Pitch.GetSemitoneDistanceFrom(notePitch);
			return Engraver.GetWorldPositionOfNote(beatNumber, notePitch, semitoneDistance, missedNote.ExpectedNote.NoteLetter);
		}

		/// <summary>
		/// Throws when no attempt is running. AddPlayedNote is timed on the stream clock.
		/// </summary>
		private void UpdateGrade(PlayedNote note, bool notePressed)
		{
			if (CurrentAttempt == null || _stream == null)
				throw new InternalZException(Context, "Note event without active attempt");
			var before = _stream.CurrentTime;
			var result = CurrentAttempt.AddPlayedNote(note, notePressed, _stream.PressedNotes.ToArray());
			var dbefore = _stream.CurrentTime - before;
			if (dbefore > FpmsTarget)
				ZContexts.Warning(Log, "[GRADE] took {ms}", dbefore);

			// grade returned null when :
			//	- user pressed a note they did not need to press
			//	- user released a note that does not count as a miss
			if (result == null)
			{
				if (! CurrentAttempt.Options.WaitForMe)
					ZContexts.Warning(Log, "[GRADE] null @{ts}", _stream.CurrentTime);
				return;
			}
			ZContexts.Verbose(Log, "[PLAY] extra {count}", result.ExtraNotes.Count());
			if (result.ExtraNotes.Any() && _engraving != null)
				foreach (var extraKvp in result.ExtraNotes)
					_engraving.EngraveExtraNote(GetPositionOfExtraNote(
						CurrentAttempt.Timer.CurrentBeat, extraKvp.Key.Pitch, result.MissedNotes.ToArray()));

			QueueGradeDraw(result);
			dbefore = _stream.CurrentTime - before;
			// Derived from the handling time in ms. For example, 8 ms gives 125. A zero duration
			// gives float Infinity.
			Fps = 1000f / (float)dbefore;
			if (dbefore > FpmsTarget)
				ZContexts.Warning(Log, "[GRADE] {ms}ms", (int)dbefore);
			else 
				ZContexts.Debug(Log, "[GRADE] {ms}ms {@grade}", (int)dbefore, result);
			if (_engraving != null)
				_engraving.OnGradeUpdated(this, result, true);
		}

		/// <summary>
		/// A pending drill-down is taken only outside a drill-down, and it wins over completion.
		/// </summary>
		private bool CheckGradingEnded()
		{
			if (CurrentAttempt == null)
				return false;
			if (CurrentDrillDown == null && CurrentAttempt.HasPendingDrillDown)
			{
				ZContexts.Information(Log, "[ATTEMPT] DD START {drill}", CurrentAttempt.LastGrade.DrillDown);
				RunDrillDown(CurrentAttempt.LastGrade.DrillDown);
				return true;
			}
			if (CurrentAttempt.IsAttemptComplete)
			{
				// loop through measures until we need to repeat
				var thisDD = CurrentDrillDown;
				GradedAttempt endedAttempt = null;
				if (thisDD != null)
				{
					// check if we have more repeats to attempt first
					var repeatDD = thisDD.AsRepeat(CurrentAttempt);
					if (repeatDD != null)
					{
						ZContexts.Information(Log, "[ATTEMPT] DD REPEAT {drill}", repeatDD);
						RunDrillDown(repeatDD);
						return true;
					}

					endedAttempt = EndAttemptNow();
					// The resume measure is the drill-down's maximum, one less if its range
					// exceeds 1. For example, maximum 7 with range 3 gives 6. It must lie before
					// the last measure of the first staff and match a measure Id on some staff.
					var resumeMeasureIndex = thisDD.MeasureRange.Maximum;
					if (thisDD.MeasureRange.Range > 1 && resumeMeasureIndex > 0)
						resumeMeasureIndex -= 1;
					var isAvail = 
						resumeMeasureIndex < ScorePart.Staves.First().Measures.Count - 1 &&
						ScorePart.Staves
							.Select(s => s.Measures.FirstOrDefault(m => m.Id == resumeMeasureIndex))
							.FirstOrDefault(s => s != null) != null;
					if (isAvail)
					{
						if (endedAttempt.Options.ResumeOptions != null)
						{
							SubmitAttempt(endedAttempt, false).Forget();
							StartAttempt(endedAttempt.Options.ResumeOptions, "Resuming Section").Forget();
						}
						else
						{
							ZContexts.Information(Log, "[ATTEMPT] drill-down completed, but no resume options...");
							ProgressAfterAttempt(endedAttempt).Forget();
						}
						return true;
					}

					// When no resume is possible, control falls through to ProgressAfterAttempt.
					ZContexts.Warning(Log,
						"[ATTEMPT] completed drill-down, but cannot resume from: {max}",
						resumeMeasureIndex);
				}
				else
					endedAttempt = EndAttemptNow();

				ProgressAfterAttempt(endedAttempt).Forget();
				return true; 
			}

			return false;
		}

		/// <summary>
		/// Ending the goal releases any GradeSession wait before the handlers are removed and the
		/// stream, engraving and engraver are disposed.
		/// </summary>
		public override void Dispose()
		{
			if (IsDisposed)
				return;
			EndGoalNow();
			_stream.OnNotePressed -= OnNotePressed;
			_stream.OnNoteReleased -= OnNoteReleased;
			_stream.Dispose();
			_engraving?.Dispose();
			Engraver?.Dispose();
			base.Dispose();
		}

		/// <summary>
		/// Time budget, compared with stream-clock differences, above which engraving and grading
		/// log warnings.
		/// </summary>
		private static readonly decimal FpmsTarget = 20;
	}
}
