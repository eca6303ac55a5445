/*
 * Data model for one step of a lesson, stored in the LessonSteps table and indexed for the API by
 * Order. A step links to its lesson, its own web page content, a score and one of its parts, an
 * optional segment, a passing skill level and a training plan. The two Get methods resolve these
 * through local ids: the web page content as required and the training plan as optional.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Data.Validation;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Lessons
{
    [Table("LessonSteps")]
    [ApiIndex(nameof(Order))]
    public class LessonStep : ModelId
    {
        public WebPageContent WebPageContent { get; set; }

        [MaxLength(200)]
        [ApiFormat(null, "Me")]
        public string WebPageContentId { get; set; }

        [ApiFormat()]
        public Task<WebPageContent> GetWebPageContent() => ResolveLocalId<WebPageContent>(nameof(WebPageContent)).Required();

        /// <summary>
        /// Position of the step within its lesson.
        /// </summary>
        public int Order { get; set; }

        [MaxLength(128)] public string PlayableId { get; set; }
        [MaxLength(128)] public string ScorePartScoreId { get; set; }
        public Score ScorePartScore { get; set; }

        /// <summary>
        /// Kept out of JSON output. The lesson trainer builds its work from this part and skips
        /// steps where it is null.
        /// </summary>
        [JsonIgnore]
        public ScorePart ScorePart { get; set; }

        /// <summary>
        /// Limited to 16 characters, shorter than the other id columns here.
        /// </summary>
        [MaxLength(16)] public string ScorePartId { get; set; }

        [MaxLength(128)] [ForeignKey(nameof(ScoreSegment))] public string ScoreSegmentId { get; set; }
        public ScoreSegment ScoreSegment { get; set; }

        /// <summary>
        /// Nullable; the lesson trainer treats a missing level as total beginner.
        /// </summary>
        public SkillLevel? PassingLevel { get; set; }
        public ScorePartTrainingPlan TrainingPlan { get; set; }
        [MaxLength(128)] public string TrainingPlanId { get; set; }

        [ApiFormat(null, "Score")]
        public Task<ScorePartTrainingPlan> GetTrainingPlan() => ResolveLocalId<ScorePartTrainingPlan>(nameof(TrainingPlan)).Optional();

        [MaxLength(128)] [ForeignKey(nameof(Lesson))] public string LessonId { get; set; }
        public Lesson Lesson { get; set; }
    }
}
