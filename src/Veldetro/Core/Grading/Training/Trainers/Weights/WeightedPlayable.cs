/*
 * Scores how suitable a playable is to practise next as a single weight. The weight is a
 * popularity boost minus a penalty for the gap between the difficulty that suits the user and the
 * playable's difficulty relative to them. When the user has a saved record for the playable, that
 * record supplies both difficulties. Otherwise they come from the playable's own difficulty and
 * its practice key signatures. Weights at or below double.Epsilon count as excluded.
 */
using System;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Random;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Grading.Training.Trainers.Weights
{
    public static class Weighteds
    {
        public static bool IsExcluded(this IAmWeighted w)
        {
            return w.Weight <= double.Epsilon;
        }
    }

    public class WeightedPlayable : TransientObject, IAmWeighted
    {
        public IAmPlayable Playable { get; }

        public double Weight { get; protected set; }

        /// <summary>
        /// Minutes since the playable was last played, or -1 when the user has no record.
        /// </summary>
        public int Age { get; } = -1;

        public double PopularityBoost { get; }

        public double RelativeDifficulty { get; }

        public double AppropriateDifficulty { get; }

        public double DifficultyPenality { get; }

        public UserSkillSong? Skill { get; }

        public int PlayCountTotal => Skill?.PlayCount ?? 0;

        /// <summary>
        /// Without a record, the level reads as MelodyIntro.
        /// </summary>
        public SkillLevel CurrentSkillLevel => Skill?.Skill ?? SkillLevel.MelodyIntro;

        public WeightedPlayable(IZContext context, IAmPlayable playable, IUserTrainingState state) : base(context)
        {
            Playable = playable;
            Skill = state.GetStateForPlayable(playable);
            if (Skill != null)
            {
                PopularityBoost = 1.0;
                Age = (int) (ZEnv.Now - Skill.LastPlayedAt).TotalMinutes;
                // The suitable difficulty is that of the level one above the user's current skill.
                AppropriateDifficulty = ((SkillLevel) ((int) Skill.Skill + 1)).ToDifficultyFraction();
                RelativeDifficulty = Skill.Skill.ToDifficultyFraction() + Skill.Score.ToFraction();
            }
            else
            {
                var difficulty = playable.Difficulty.ToFraction();
                PopularityBoost = playable.Popularity.ToFraction();
                AppropriateDifficulty = 0.0;
                RelativeDifficulty = difficulty;
                foreach (var sig in playable.PracticeKeySignatures)
                {
                    var keySigDifficulty =
                        (state.Skills.GetKeySignatureSkill(sig)?.Skill ?? (SkillLevel) ((int)sig.GetBaseSkillLevel()+1)).ToDifficultyFraction();
                    AppropriateDifficulty += keySigDifficulty;
                    // The playable is treated as at least as hard as its hardest key plus its own
                    // difficulty.
                    RelativeDifficulty = Math.Max(RelativeDifficulty, keySigDifficulty + difficulty);
                }

                // Averages the key difficulties; with no keys, the suitable difficulty stays 0.
                if (playable.PracticeKeySignatures.Count > 1)
                {
                    AppropriateDifficulty /= playable.PracticeKeySignatures.Count;
                }
            }

            DifficultyPenality = Math.Min(1.0, Math.Abs(AppropriateDifficulty - RelativeDifficulty));
            // Example: popularity 0.8, suitable 0.3 and relative 0.5 give a penalty of 0.2 and a
            // weight of 0.6. With popularity 0.1 and a penalty of 0.5 the weight is -0.4, which
            // counts as excluded. A negative popularity forces the weight to 0.
            Weight = PopularityBoost < 0.0 ? 0.0 : PopularityBoost - DifficultyPenality;
        }

        public override string ToString()
        {
            return
                $"<{Playable.PlayableIndex} W:{Weight.FractionPct(2)} Age:{Age} S:{CurrentSkillLevel} = (P:{PopularityBoost.FractionPct(2)} - D:{DifficultyPenality.FractionPct(2)}) TD:{AppropriateDifficulty.FractionPct(2)} RD:{RelativeDifficulty.FractionPct(2)}>";
        }
    }
}
