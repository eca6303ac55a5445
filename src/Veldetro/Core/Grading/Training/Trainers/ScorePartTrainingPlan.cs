/*
 * Builds an ordered list of training steps for one score part, where each step pairs a target
 * skill level with a segment's playable id, or with null for the whole part. BeginTraining must
 * run first to attach the ScorePart, because the segment builders read its Segments. Each builder
 * returns the plan so calls can chain, as DefaultPlan does with per-segment introductions followed
 * by one whole-part step. CreateStep numbers the steps in creation order, and GetSteps reads them
 * back sorted by that number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Grading.Training.Trainers
{
    public class ScorePartTrainingPlan : ModelId
    {
        public List<ScorePlayableTrainingStep> Steps { get; set; } = new();

        [ApiFormat("Score")]
        public Task<ScorePlayableTrainingStep[]> GetSteps()
        {
            // Sorting by Number returns the steps in the order CreateStep added them, across all
            // segments and the final whole-part step.
            return ResolveArray<ScorePlayableTrainingStep>(Id, nameof(Steps), nameof(ScorePlayableTrainingStep
                    .ScorePartTrainingPlanId),
                q => q.ZOrderBy(s => s.Number));
        }

        public int WarmUpSkillLevels { get; set; }

        /// <summary>
        /// DB packed setting with the intro levels used by this song
        /// </summary>
        [ApiDocs("DB packed setting with the intro levels used by this song")]
        public int? IntroLevelsVal { get; set; }

        /// <summary>
        /// A null packed value falls back to SkillLevels.DefaultIntros, so a plan with no stored
        /// intro levels still yields a list.
        /// </summary>
        internal SkillLevel[] IntroLevels =>
            IntroLevelsVal.HasValue
                ? SkillLevels.UnpackIntroductionLevels(IntroLevelsVal.Value)
                : SkillLevels.DefaultIntros;

        internal ScorePart ScorePart { get; set; }

        internal ScorePartTrainingPlan BeginTraining(ScorePart scorePart)
        {
            ScorePart = scorePart;
            return this;
        }

        internal ScorePartTrainingPlan DefaultPlan(
            params SkillLevel[] introLevels)
        {
            // The Func overload reached next repacks this value from the levels it gets for the
            // first segment. With one shared array the two values agree.
            IntroLevelsVal = SkillLevels.PackIntroductionLevels(introLevels);
            return IntroduceEachSegmentToLevel(SkillLevel.TotalBeginner, introLevels).TrainWholeScoreTo(
                SkillLevel.UpperIntermediate);
        }

        internal ScorePartTrainingPlan IntroduceEachSegmentToLevel(SkillLevel finalLevel,
            Func<ScoreSegment, SkillLevel[]> getLevels)
        {
            // Segments must not be empty, since First throws on an empty sequence. Only the first
            // segment's levels are stored as the plan's intro levels.
            IntroLevelsVal = SkillLevels.PackIntroductionLevels(getLevels(ScorePart.Segments.First()));
            foreach (var segment in ScorePart.Segments)
            {
                var levels = getLevels(segment).ToList();
                // Example: intro levels [MelodyIntro, X] with final level TotalBeginner give
                // [MelodyIntro, X, TotalBeginner]. Removing MelodyIntro leaves [X, TotalBeginner]
                // and sets the flag, so two steps are made and only the X step carries
                // MelodyIntro.
                levels.Add(finalLevel);
                var stepFlags = TrainingStepFlags.None;
                // Remove takes out only the first MelodyIntro entry and reports whether it found
                // one, so that level becomes a flag instead of a step of its own.
                if (levels.Remove(SkillLevel.MelodyIntro))
                {
                    stepFlags |= TrainingStepFlags.MelodyIntro;
                }

                for (var i = 0; i < levels.Count; i++)
                {
                    // Only the segment's first step gets the flag, so the melody introduction
                    // happens once per segment.
                    CreateStep(levels[i], segment.PlayableId, i == 0 ? stepFlags : TrainingStepFlags.None);
                }
            }

            return this;
        }

        internal ScorePartTrainingPlan IntroduceEachSegmentToLevel(SkillLevel finalLevel,
            params SkillLevel[] introLevels)
        {
            return IntroduceEachSegmentToLevel(finalLevel, segment => introLevels);
        }

        internal ScorePartTrainingPlan TrainEachSegmentTo(SkillLevel finalLevel)
        {
            foreach (var segment in ScorePart.Segments)
            {
                CreateStep(finalLevel, segment.PlayableId);
            }

            return this;
        }

        internal ScorePartTrainingPlan TrainWholeScoreTo(SkillLevel level)
        {
            CreateStep(level, null);
            return this;
        }

        private ScorePlayableTrainingStep CreateStep(SkillLevel level,
            string? playableId,
            TrainingStepFlags flags = TrainingStepFlags.None)
        {
            var step = Context.CreateModelId<ScorePlayableTrainingStep>();
            // Reading the count before Add gives zero-based numbers that run on across segments.
            // For example, three steps per segment are numbered 0–2, then 3–5.
            step.Number = Steps.Count;
            step.PlayableId = playableId;
            step.TargetLevel = level;
            step.Flags |= flags;
            Steps.Add(step);
            return step;
        }
    }

    public class ScorePlayableTrainingStep : ModelId
    {
        public int Number { get; set; }

        [MaxLength(128)] public string? PlayableId { get; set; }

        public SkillLevel TargetLevel { get; set; }

        [OutputIgnore]
        public TrainingStepFlags Flags { get; set; } = TrainingStepFlags.None;

        /// <summary>
        /// Unmapped uint view of Flags; the setter casts straight back to the enum, so any bit
        /// pattern round-trips.
        /// </summary>
        [NotMapped]
        public uint FlagVal
        {
            get => (uint)Flags;
            set => Flags = (TrainingStepFlags)value;
        }

        [MaxLength(128)]
        [ApiFormat("Full")]
        public string ScorePartTrainingPlanId { get; set; } = null!;

        public ScorePartTrainingPlan ScorePartTrainingPlan { get; set; } = null!;
    }
}
