/*
 * Ranks a score part's playables by weight for the current user and picks the next one to
 * practise. Each playable is wrapped with its weight from the user's state, excluded ones are
 * dropped, and the rest are sorted heaviest first. A request filters this list by maximum skill
 * level and returns the heaviest match, or a random pick among the heaviest few when shuffling is
 * asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Grading.Training.Trainers.Weights
{
    public class WeightedPlayables : TransientObject
    {
        public ScorePart ScorePart { get; }
        private List<WeightedPlayable> PlayableWeights { get; }
        public double MaxWeight { get; }

        private readonly Random _random = new Random();

        public WeightedPlayables(IUserTrainingState state, ScorePart scorePart, params IAmPlayable[] playables) :
            base(state.Context)
        {
            ScorePart = scorePart;
            PlayableWeights = playables
                .Select(p => new WeightedPlayable(Context, p, state))
                .Where(p => !Weighteds.IsExcluded(p))
                .ToList();
            // Sorting heaviest first means First() and the random range in GetNextPlayable both
            // favour the largest weights.
            PlayableWeights.Sort((a, b) => b.Weight.CompareTo(a.Weight));
            MaxWeight = PlayableWeights.Any() ? PlayableWeights.Max(s => s.Weight) : 0;
        }

        public WeightedPlayable GetNextPlayable(SkillLevel maxSkill, int shuffle = 1)
        {
            List<WeightedPlayable> open = PlayableWeights
                .Where(p => p.CurrentSkillLevel <= maxSkill)
                .ToList();
            if (!open.Any())
            {
                // Returns null when no playable is at or below maxSkill.
                return null;
            }
            // For example, shuffle 3 with 5 open entries picks index 0, 1 or 2. A shuffle of 1 or
            // less always gives the heaviest entry.
            shuffle = Math.Min(open.Count, shuffle);
            if (shuffle <= 1)
            {
                return open.First();
            }
            return open[_random.Next(0, shuffle)];
        }

        public override string ToString()
        {
            return $"<{ScorePart.GetScoreUuid()} x{PlayableWeights.Count} MAX:{Bips.FractionPct(MaxWeight, 2)} {string.Join(", ", PlayableWeights)}>";
        }
    }
}
