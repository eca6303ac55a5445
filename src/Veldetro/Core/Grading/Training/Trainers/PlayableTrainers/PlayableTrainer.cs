/*
 * Abstract trainer that walks an ordered array of playables from one score part. For the playable
 * at the cursor, a subclass hook supplies grading options. When the hook returns null, the cursor
 * moves on, and training ends after the last playable. The constructor requires at least one
 * playable and a single shared PracticeScorePart. AsWarmup turns on a warm-up mode. In that mode
 * options are tagged with the WarmUp focus, and training stops once the warm-up minutes reach the
 * plan's key-signature target. Retry requests add the attempt's minutes without moving the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Observability;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Training.SkillMaps;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Grading.Training.Trainers.PlayableTrainers
{
    public abstract class PlayableTrainer : TransientObject,
        IPlayableTrainer
    {
        /// <summary>
        /// Index into Playables that only ever increases. CurrentPlayable is valid only while it is
        /// below Playables.Length.
        /// </summary>
        private int _at;

        /// <summary>
        /// Returns options for the playable given the previous attempt, or null to mark that
        /// playable finished so the base class advances.
        /// </summary>
        protected abstract GradingOptions GetGradingOptions(IAmPlayable playable, GradedAttempt lastAttempt);

        public IUserTrainingState UserState { get; }
        public ScorePart ScorePart { get; }
        public IAmPlayable[] Playables { get; }
        public IAmPlayable CurrentPlayable => Playables[_at];
        public KeySignature WarmUpKey { get; private set; }
        /// <summary>
        /// Grows only through GetRetryGradingOptions and feeds the warm-up check.
        /// </summary>
        public double Minutes { get; private set; }

        /// <summary>
        /// A non-null key switches GetNextGradingOptions into warm-up mode. It returns this for
        /// chaining.
        /// </summary>
        public PlayableTrainer AsWarmup(KeySignature key)
        {
            WarmUpKey = key;
            return this;
        }

        public List<IPlayableTrainer> ToTrainingList()
        {
            return new List<IPlayableTrainer> { this };
        }

        public virtual async Task<GradingOptions?> GetNextGradingOptions(GradedAttempt? completedAttempt)
        {
            if (_at >= Playables.Length)
            {
                ZContexts.Information(Log, "[TRAIN] {type} at {at} is complete", GetType().Namespace, _at);
                return null;
            }
            // Loads the user's state for this playable before the subclass hook reads it.
            await UserState.LoadStateForPlayables(CurrentPlayable);
            var options = GetGradingOptions(CurrentPlayable, completedAttempt);
            if (options == null)
            {
                // On null the cursor advances and the method recurses with a null attempt, because
                // the previous attempt belonged to the finished playable. Recursion continues
                // until some playable yields options or the array runs out.
                _at++;
                if (_at >= Playables.Length)
                {
                    return null;
                }
                options = await GetNextGradingOptions(null);
            }
            if (WarmUpKey != null)
            {
                // Takes the larger of this trainer's retry minutes and the session's warm-up
                // minutes. For example, Minutes 3, session 5 and target 5 give 5 ≥ 5, so warm-up
                // ends with null.
                var warmMin = Math.Max(Minutes, UserState.PracticeSession.MinutesWarmup);
                ZContexts.Information(Log, "[WARM-UP] hit {min}/{@targ}", warmMin, UserState.PracticePlan.KeySignatureWarmUpMinutes);
                if (warmMin >= UserState.PracticePlan.KeySignatureWarmUpMinutes)
                {
                    return null;
                }

                if (options != null)
                {
                    // OR-ing the flag keeps any focus flags the subclass already set.
                    options.Focus |= GradingGroup.WarmUp;
                }
            }

            return options;
        }

        public Task<GradingOptions> GetRetryGradingOptions(GradedAttempt completedAttempt)
        {
            // A retry keeps the current playable and only accumulates practice time.
            Minutes += completedAttempt.Minutes;
            return Task.FromResult(completedAttempt.GetDefaultRetryOptions());
        }

        /// <summary>
        /// Negative levels mark new skills. If such a level is not among the playable's intro
        /// levels, the first intro level above it is used, or TotalBeginner when none is above. A
        /// new level that is listed is replaced by the first non-new intro level, unless the
        /// playable is a ScoreChunk. Any other level at or above WholeMeasurePlay becomes Expert.
        /// </summary>
        protected SkillLevel GetStartingSkillLevel(IAmPlayable playable)
        {
            var skill = UserState.GetPlayableSkillLevel(playable);
            if ((int)skill < 0) // new skill
            {
                var levels = playable.PracticeScorePart.IntroLevels.ToList();
                if (!levels.Contains(skill))
                {
                    var index = levels.FindIndex(l => l > skill);
                    return index < 0 ? SkillLevel.TotalBeginner : levels[index];
                }

                if (skill.IsNew() && playable is not ScoreChunk)
                {
                    var index = levels.FindIndex(l => !l.IsNew());
                    return index < 0 ? SkillLevel.TotalBeginner : levels[index];
                }
            }

            return skill < SkillLevel.WholeMeasurePlay ? skill : SkillLevel.Expert;
        }

        protected PlayableTrainer(IZContext context, IUserTrainingState user, params IAmPlayable[] playables) : base(context)
        {
            UserState = user;
            Playables = playables;
            if (!Playables.Any())
            {
                throw new ArgumentException("No playables provided");
            }
            // ScorePart comes from the first playable, and every other playable must match it.
            ScorePart = Playables.First().PracticeScorePart;
            if (Playables.Any(p => p.PracticeScorePart != ScorePart))
            {
                throw new ArgumentException("PlayableTrainer got multiple different ScoreParts");
            }
        }

        public override string ToString()
        {
            return $"<{GetType().Name} [{_at} / {Playables.Length}]>{CurrentPlayable}";
        }
    }
}
