using System.Linq;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Lessons
{
    public class LessonTrainer : Trainer
    {
        /// <summary>
        /// Only steps with a score part feed the trainer, in step list order; a lesson with none
        /// gives an empty part array.
        /// </summary>
        public LessonTrainer(IUserTrainingState user, Lesson lesson) : base(user, lesson.Steps.Where(s => s.ScorePart != null).Select(s => s.ScorePart).ToArray())
        {
        }
    }
}
