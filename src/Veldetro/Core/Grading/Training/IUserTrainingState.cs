/*
 * Works out which skill level applies when a user trains on a playable or a score part, on top of
 * an implementing class's per-playable skill cache and its current score session. BeginScore,
 * LoadStateForPlayables and UpdateGradingState are left to the implementer. The default methods
 * read levels back through GetStateForPlayable, so a playable reads as MelodyIntro until its state
 * has been loaded or graded. PracticeDay and PracticePlan are reached through PracticeSession.
 */
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Observability;
using System.Threading.Tasks;
using System.Linq;
using IZ.Core.Data;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.Training
{
    public interface IUserTrainingState : IHaveContext, IHaveLogger, IGetLogged
    {
        public InstrumentType InstrumentType { get; }
        public UserSkillSet Skills { get; }
        public TuneUser User { get; }
        public UserPracticePlan PracticePlan => PracticeDay.PracticePlan;
        public UserPracticeDay PracticeDay => PracticeSession.PracticeDay;
        public UserPracticeSession PracticeSession { get; }
        public UserScoreSession ScoreSession { get; }
        Task<UserScoreSession> BeginScore(ScorePart scorePart, KeySignature warmUpKey);

        Task LoadStateForPlayables(params IAmPlayable[] playables);

        UserSkillSong? GetStateForPlayable(IAmPlayable playable);

        SkillLevel GetPlayableSkillLevel(IAmPlayable p)
        {
            // A playable with no cached state, or a state with no skill, falls back to
            // MelodyIntro.
            return GetStateForPlayable(p)?.Skill ?? SkillLevel.MelodyIntro;
        }
        SkillLevel GetScorePartSkillLevel(ScorePart scorePart, bool usingChunks = true)
        {
            var userSkillLevel = GetPlayableSkillLevel(scorePart);
            if (!usingChunks)
                return userSkillLevel;

            // Chunks are grouped by PlayableIndex, so each playable counts once, and its level is
            // read from the first chunk in its group.
            var chunkSkills = scorePart.Segments.SelectMany(s => s.Chunks)
                .GroupBy(c => c.PlayableIndex)
                .Select(p => GetPlayableSkillLevel(p.First()))
                .ToList();

            // With no chunks this is MelodyIntro; otherwise it is the weakest chunk level. The
            // result is then the lower of this and the part's own level. For example, a part at a
            // higher level with one chunk at a lower level gets the chunk's lower level.
            var chunkSkillLevel = !chunkSkills.Any() ? SkillLevel.MelodyIntro : chunkSkills.Min();
            return chunkSkillLevel < userSkillLevel ? chunkSkillLevel : userSkillLevel;
        }

        void UpdateGradingState(GradingResult result, ScorePart scorePart);
    }
}
