/*
 * Exposes three mutations for a practice flow: open or reuse a practice session for an instrument,
 * start a score session inside it, and grade an attempt played in that score session. Each
 * mutation runs its body through Result with its name and arguments, takes the user from
 * Context.CurrentIdentity, and checks ownership of the records it loads. PracticeSessionBegin
 * returns the practice session id that GradeScoreBegin needs. GradeScoreBegin returns the score
 * session id that GradeScoreAttempt takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Observability;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Core.Grading;

public class GradeMutations : ZMutationBase
{
    /// <summary>
    /// Reuses a practice session with the same user, practice day, instrument type and instrument
    /// if it was created or updated within the last hour. Otherwise it creates one. For example, a
    /// session touched 40 minutes ago is returned again, but one last touched 61 minutes ago is
    /// not, so a new session is made.
    /// </summary>
    public IZResult<UserPracticeSession> PracticeSessionBegin(InstrumentType instrumentType, string
        instrumentId = null, string practicePlanId = null) =>
        Result(nameof(PracticeSessionBegin), async set =>
        {
            var user = TuneEnv.GetTuneUser(Context.CurrentIdentity);
            await user.EnsureUsageCaps();
            UserPracticePlan practicePlan = null;
            if (practicePlanId != null)
            {
                practicePlan = await Context.LoadRequiredModelId<UserPracticePlan>(practicePlanId, true);
                // The plan's instrument type is checked before ownership, so a mismatched plan
                // throws an ArgumentException even for another user's plan.
                if (practicePlan.InstrumentType != instrumentType)
                {
                    throw new ArgumentException(
                        $"Practice plan was for {practicePlan.InstrumentType}, but {instrumentType} was requested");
                }

                practicePlan.EnsureOwnership(Context.CurrentIdentity);
            }
            else
            {
                // With no plan id, the user's active plan for this instrument type is used.
                practicePlan = await user.EnsureActivePracticePlanForInstrument(instrumentType);
            }

            var day = await practicePlan.GetPracticeDay();
            // record included which instrument it was for, as plan can contain multiple instrument types - instrument might still have been null
            UserInstrument instrument = null;
            if (instrumentId != null)
            {
                var instruments = await user.GetInstruments();
                // An instrumentId that matches none of the user's instruments leaves instrument
                // null, so the session is matched and created without an instrument instead of
                // failing.
                instrument = instruments.FirstOrDefault(i => i.Id == instrumentId);
            }

            var iid = instrument?.Id;
            // Start of the one-hour reuse window used in the filter below.
            DateTime timeout = DateTime.UtcNow - TimeSpan.FromHours(1);
            var query = Context
                .QueryFor<UserPracticeSession>(tracking: DataModelTracking.Full)
                .Filter(s => s.UserId == user.Id &&
                             s.PracticeDayId == day.Id &&
                             s.InstrumentType == instrumentType &&
                             s.InstrumentId == iid &&
                             (s.CreatedAt > timeout || s.UpdatedAt > timeout)
                );
            return await Context
                .UpsertModel(query, (s, state) =>
                {
                    // Fields are set and the create metric is counted only for a new row. A
                    // matched session passes through this callback unchanged.
                    if (state == DataState.Created)
                    {
                        s.Id = ModelId.GenerateId();
                        s.User = user;
                        s.UserId = user.Id;
                        s.PracticeDay = day;
                        s.PracticeDayId = day.Id;
                        s.InstrumentType = instrumentType;
                        s.Instrument = instrument;
                        s.InstrumentId = instrument?.Id;
                        ZMetrics.IncrementMetric(s, ZMetrics.PlaySessionGroup + "." + ZMetrics.VerbCreate, 1);
                    }

                    return Task.CompletedTask;
                });
        }, instrumentType, instrumentId, practicePlanId);

    /// <summary>
    /// Adds a new score session for one part of a score to an existing practice session of the
    /// caller. It also counts scores opened for the first time on that practice day.
    /// </summary>
    public IZResult<UserScoreSession> GradeScoreBegin(string practiceSessionId,
        string scoreId, string partId, ushort warmUpKeySignature = 0) => Result(nameof(GradeScoreBegin),
        async set =>
        {
            var user = TuneEnv.GetTuneUser(Context.CurrentIdentity);
            await user.EnsureUsageCaps();
            // The part must match both partId and scoreId, so a part id from a different score
            // finds nothing.
            var scorePart = await Context.QueryFor<ScorePart>(tracking: DataModelTracking.Full)
                .FetchScorePartDefault()
                .Filter(p => p.Id == partId && p.ScoreId == scoreId)
                .LoadDataModelAsync("Missing ScorePart");
            var now = DateTime.UtcNow;
            // The id is a child of the user's id.
            var scoreSession = new UserScoreSession
            {
                Id = ModelId.CreateChildId(user.Id, ModelId.GenerateId()),
                Context = Context,
                ScorePartScoreId = scoreId,
                ScorePartId = partId,
                ScorePart = scorePart,
                User = user,
                UserId = user.Id,
                WarmUpKeySig = warmUpKeySignature
            };
            // Fetches the practice day, every session of that day, and their score sessions, so
            // the distinct count below covers the whole day and not just this session.
            var session = await Context.QueryFor<UserPracticeSession>(tracking: DataModelTracking.Full)
                .Fetch(s => s.PracticeDay)
                .ThenFetch(p => p.Sessions)
                .ThenFetch(s => s.ScoreSessions)
                .Filter(s => s.Id.Equals(practiceSessionId))
                .LoadDataModelAsync("Missing practice session");
            session.EnsureOwnership(Context.CurrentIdentity);
            // Adding before counting makes the new score session part of the count.
            session.ScoreSessions.Add(scoreSession);
            scoreSession.PracticeSessionId = session.Id;
            scoreSession.PracticeSession = session;

            // record metrics for first time scores are opened on a practice day
            var distinctScoresOpened = (uint)session.PracticeDay.Sessions.SelectMany(s => s.ScoreSessions)
                .Select(s => s.ScorePartScoreId + s.ScorePartId)
                .Distinct().Count();
            // For example, if ScoresOpened is 2 and the day now has 3 distinct score/part pairs,
            // the metric grows by 1 and ScoresOpened becomes 3. Reopening a pair already seen
            // keeps the count at 2, so nothing is recorded.
            if (distinctScoresOpened > session.PracticeDay.ScoresOpened)
            {
                ZMetrics.IncrementMetric(scoreSession, ZMetrics.PlaySessionGroup + "." + ZMetrics.VerbOpen,
                    (int)(distinctScoresOpened - session.PracticeDay.ScoresOpened));
                session.PracticeDay.ScoresOpened = distinctScoresOpened;
            }

            await Context.Data.AddAsync(scoreSession);
            return scoreSession;
        }, practiceSessionId, scoreId, partId);

    public IZResult<GradingResult> GradeScoreAttempt(string sessionId,
        List<string> packedNotes, GradingOptions opts) => Result(nameof(GradeScoreAttempt),
        async set =>
        {
            var scoreSession = await Context.QueryForModelId<UserScoreSession, string>(sessionId)
                .FetchScoreSessionDefault()
                .LoadDataModelAsync("Missing session");
            scoreSession.EnsureOwnership(Context.CurrentIdentity);
            // The attempt id comes from the session id and the current AttemptCount. This method
            // does not change AttemptCount itself.
            var attemptId = ModelId.CreateChildId(sessionId, scoreSession.AttemptCount.ToString());
            // Each packed string is turned into a PlayedNote tied to this attempt id.
            List<PlayedNote> playedNotes = packedNotes.Select(n => new PlayedNote(Context, n, attemptId)).ToList();
            return await GradingResult.ForSession(Context, scoreSession, playedNotes, opts);
        }, sessionId, packedNotes, opts);


    public GradeMutations(IZContext context) : base(context)
    {
    }
}
