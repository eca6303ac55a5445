/*
 * Holds one user's training state for a single instrument. It keeps a per-playable cache of skill
 * records keyed by playable uuid, the current score session and the skill set for that instrument.
 * BeginScore asks the grading mutations for a new score session and attaches it to the user and
 * the score part. LoadStateForPlayables queries skills only for playables not asked for before.
 * UpdateGradingState stores the graded skill records, swaps the user's skill set for this
 * instrument and rebinds the returned session. Until a score session exists, PracticeSession is
 * the one passed to the constructor.
 */
using IZ.Core.Api;
using IZ.Core.Contexts;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.Training
{
    public class UserTrainingState : TransientObject, IUserTrainingState
    {
        public InstrumentType InstrumentType { get; }
        public TuneUser User { get; }
        public UserPracticeSession PracticeSession => ScoreSession?.PracticeSession ?? _origSession;
        public UserScoreSession ScoreSession { get; private set; }
        public UserSkillSet Skills { get; private set; }
        /// <summary>
        /// Keyed by playable uuid; a later record for the same playable overwrites the earlier one.
        /// </summary>
        readonly Dictionary<string, UserSkillSong> _states = new();
        /// <summary>
        /// Uuids already sent to a load, so a playable is queried at most once even if nothing came
        /// back for it.
        /// </summary>
        readonly HashSet<string> _requestedPlayables = new();
        readonly UserPracticeSession _origSession;

        public UserTrainingState(IZContext context,
            TuneUser user,
            UserPracticeSession practiceSession,
            InstrumentType instrumentType) : base(context)
        {
            InstrumentType = instrumentType;
            User = user;

            _origSession = practiceSession;
            // Reuses the user's existing skill set for this instrument, or creates one; a created
            // set is not added to user.Skills here.
            Skills = user.Skills.FirstOrDefault(s => s.Instrument == instrumentType) 
                     ?? UserSkillSet.Create(Context, user.Id, instrumentType);
        }

        public async Task<UserScoreSession> BeginScore(ScorePart scorePart, KeySignature warmUpKey)
        {
            // A null warm-up key is sent as 0.
            var session = await Context.BeginRequest<GradeMutations>()
                .GradeScoreBegin(PracticeSession.Id, scorePart.ScoreId, scorePart.Id, warmUpKey?.Numeric ?? 0)
                .Execute();

            // The session must be attached before logging, because the log line reads
            // ScoreSession.Id.
            SetScoreSession(session, scorePart);
            ZContexts.Information(Log, "[SESSION] play [ATTEMPT] began {session} on practice session {sessionId}", PracticeSession.Id, ScoreSession.Id);

            return ScoreSession;
        }

        public async Task LoadStateForPlayables(params IAmPlayable[] playables)
        {
            // HashSet.Add returns false for a uuid already present, so this filter drops repeats
            // from earlier calls and from within this call. ToArray runs the filter exactly once.
            var states = await LoadUserSkills(Context, playables.Where(p => _requestedPlayables.Add(p.GetPlayableUuid())).ToArray());
            SaveScoreSkills(states);
        }

        void SaveScoreSkills(params UserSkillSong[] skills)
        {
            foreach (var skill in skills)
            {
                _states[skill.GetPlayableUuid()] = skill;
            }
        }

        public void UpdateGradingState(GradingResult result, ScorePart scorePart)
        {
            ZContexts.Information(Log, "[GRADE] saving {count} song skills with {day}", result.Skills.Songs.Count, result.Session.PracticeSession.PracticeDay);
            SaveScoreSkills(result.Skills.Songs.ToArray());
            // Removes every skill set for this instrument before adding the graded one, so the
            // user's list is not left holding an older set for it.
            User.Skills.RemoveAll(s => s.Instrument == InstrumentType);
            User.Skills.Add(result.Skills);
            Skills = result.Skills;
            SetScoreSession(result.Session, scorePart);
        }

        void SetScoreSession(UserScoreSession session, ScorePart scorePart)
        {
            // Links the session to this user, score part and score, so later reads of ScoreSession
            // carry them.
            session.UserId = User.Id;
            session.User = User;
            ScoreSession = session;
            ScoreSession.ScorePart = scorePart;
            ScoreSession.ScorePartScore = scorePart.Score;
        }

        public UserSkillSong GetStateForPlayable(IAmPlayable playable)
        {
            // Returns null for a playable that was never loaded or graded.
            return _states.GetValueOrDefault(playable.GetPlayableUuid());
        }

        private static async Task<UserSkillSong[]> LoadUserSkills(IZContext context, params IAmPlayable[] playables)
        {
            // With no playables, an empty array is returned and no query is made. Score ids are
            // de-duplicated, and the instrument of the first playable is used for the whole query.
            return playables.Any() ? 
                await context.BeginRequest<SkillQuery>()
                    .GetSkillScores(playables.Select(p => p.PracticeScorePart.ScoreId).Distinct().ToList(),
                        playables.First().PracticeScorePart.Instrument)
                    .Execute() : 
                new UserSkillSong[0];
        }
    }
}
