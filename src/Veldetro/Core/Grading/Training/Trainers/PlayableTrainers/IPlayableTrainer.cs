/*
 * Defines what a trainer for one score part provides: the part itself, async next and retry
 * grading options after an attempt, and a default way to build a skill map from the trainer's user
 * state and part.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Training.SkillMaps;
using Veldetro.Core.Grading.Training.Trainers.Weights;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Grading.Training.Trainers.PlayableTrainers
{
    /// <summary>
    /// Training for a specific ScorePart; a child of ITrainingPlan that represents a Grader instance
    /// </summary>
    [ApiDocs("Training for a specific ScorePart; a child of ITrainingPlan that represents a Grader instance")]
    public interface IPlayableTrainer : ITrainerBase, IHaveContext, IHaveLogger, IGetLogged
    {
        public ScorePart ScorePart { get; }

        /// <summary>
        /// completedAttempt is null on the first request. Both implementations return null once
        /// there is nothing left to grade.
        /// </summary>
        public Task<GradingOptions> GetNextGradingOptions(GradedAttempt completedAttempt = null);

        public Task<GradingOptions> GetRetryGradingOptions(GradedAttempt completedAttempt);

        public ScorePartSkillMap CreateSkillMap()
        {
            // UserState is inherited from a base interface. Each call builds a new map, so callers
            // that need one shared map cache it, as PracticeBlocks.SkillMap does.
            return new ScorePartSkillMap(UserState, ScorePart);
        }
    }
}
