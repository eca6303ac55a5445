/*
 * Trains a user through a lesson. It hands the base trainer the score parts of the steps that have
 * one. It supplies a training sequence only when seq is zero or below, and an empty one for every
 * later seq.
 */
using System.Linq;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Lessons
{
    public class LessonTrainer : Trainer
    {
        private readonly Lesson _lesson;

        /// <summary>
        /// Both the base part array and the sequence drop steps without a ScorePart with the same
        /// filter, so the two stay in step order together.
        /// </summary>
        public LessonTrainer(IUserTrainingState user, Lesson lesson) : base(user, lesson.Steps.Where(s => s.ScorePart != null).Select(s => s.ScorePart).ToArray())
        {
            _lesson = lesson;
        }

        /// <summary>One pass over those steps, each trained past its passing level (total beginner when it has none).</summary>
        protected override Task<List<IPlayableTrainer>> GetTrainingSequence(int seq) => Task.FromResult(seq > 0 ? new List<IPlayableTrainer>()
            : _lesson.Steps.Where(s => s.ScorePart != null).Select(s => (IPlayableTrainer)new TrainPlayablePastLevel(Context, UserState, s.PassingLevel ?? SkillLevel.TotalBeginner, s.ScorePart)).ToList());
    }
}
