/*
 * Hands out playable trainers one at a time and refills a cached sequence from the subclass's
 * GetTrainingSequence whenever the cached one runs out. Each call adds the previous trainer's
 * minutes to a running total. It returns null to end the run when a warm-up key is set and that
 * total reaches the plan's warm-up minutes, or when a fresh sequence is empty. FilterPlayables and
 * GetNextTrainers give subclasses ranked candidate trainers built from per-score weights.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Queries.Data;
using IZ.Core.Random;
using IZ.Core.Tasks;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Grading.Training.Trainers.Weights;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Analysis;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Grading.Training.Trainers
{
    public abstract class Trainer : TransientObject, ITrainer
    {
        public IUserTrainingState UserState { get; }

        public InstrumentType InstrumentType => UserState.InstrumentType;

        public KeySignature? WarmUpKey { get; protected set; }

        public double Minutes { get; private set; }

        public IAmPlayable[] Playables { get; }

        private List<IPlayableTrainer> _scoreTrainers = new();

        protected Trainer(IUserTrainingState user, params IAmPlayable[] playables) : base(user.Context)
        {
            UserState = user;
            Playables = playables;
        }

        protected async Task<List<WeightedPlayables>> FilterPlayables(params IAmPlayable[] p)
        {
            await UserState.LoadStateForPlayables(p);
            // define groups of recommended playables
            var scorePlayables = p.GroupBy(k => k.PracticeScorePart.GetScoreUuid())
                .Select(g => new WeightedPlayables(UserState, g.First().PracticeScorePart, g.ToArray())).Where(d => d.MaxWeight > double.Epsilon).ToList();

            // The sort is descending, so the highest-weighted score group comes first.
            scorePlayables.Sort((a, b) => b.MaxWeight.CompareTo(a.MaxWeight));
            Log.Information("[PLAYABLES] weighted:\n{playables}",
                string.Join<WeightedPlayables>("\n", scorePlayables));

            return scorePlayables;
        }

        protected async Task<List<IPlayableTrainer>> GetNextTrainers(SkillLevel maxSkill)
        {
            var weightedScoreGroups = await FilterPlayables(Playables);
            return weightedScoreGroups
                .Select(p => p.GetNextPlayable(maxSkill, 1)).Where(p => p != null).Cast<WeightedPlayable>()
                .Select(GetTrainer).ToList();
        }

        protected virtual IPlayableTrainer GetTrainer(WeightedPlayable w)
        {
            return new TrainPlayablePastLevel(Context, UserState, SkillLevel.Beginner, w.Playable);
        }

        private int _at = -1;
        private int _seq = -1;

        public virtual async Task<IPlayableTrainer?> GetNextScoreTrainer(IPlayableTrainer? last)
        {
            // Both counters start at -1, so the first call works at index 0 with sequence 0. _seq
            // counts calls, not refills: if the first sequence has three trainers, calls 1–3
            // return them and call 4 requests sequence 3.
            _at++;
            _seq++;
            if (last != null)
            {
                Minutes += last.Minutes;
            }

            if (WarmUpKey != null && Minutes >= UserState.PracticePlan.KeySignatureWarmUpMinutes)
            {
                return null;
            }

            // This also holds on the first call, while the cached list is still empty.
            if (_at >= _scoreTrainers.Count)
            {
                _at = 0;
                _scoreTrainers = await GetTrainingSequence(_seq);
                Log.Information("[TRAIN] {count} items in sequence: {sequence}", _scoreTrainers.Count,
                    _scoreTrainers.Select(s => s.ToString()));
                // An empty refill ends training. _at stays 0, so a further call would refill
                // again.
                if (_scoreTrainers.Count == 0)
                {
                    return null;
                }
            }

            return _scoreTrainers[_at];
        }

        protected abstract Task<List<IPlayableTrainer>> GetTrainingSequence(int seq);
    }
}
