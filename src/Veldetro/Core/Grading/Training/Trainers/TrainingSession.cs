/*
 * Chains several trainers into one session, draining each plan's trainers in order and moving on
 * when the current plan returns null. The static helpers build common sessions. One is a scale
 * trainer followed by a VirtuosoPianist trainer for a single key. Another nests one such session
 * per distinct key. The last wraps a single ScorePartTrainer for a score part.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.Training.Trainers.Exercises;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Grading.Training.Trainers
{
    public class TrainingSession : TransientObject, ITrainer
    {
        public ITrainer[] Plans { get; }
        public IUserTrainingState UserState { get; }

        public KeySignature? WarmUpKey { get; }

        private int _at;

        private bool _isEnded;
        public double Minutes { get; }

        public void EndSessionNow()
        {
            _isEnded = true;
        }

        public TrainingSession(IUserTrainingState user, params ITrainer[] plans) : base(user.Context)
        {
            UserState = user;
            Plans = plans;
        }

        public async Task<IPlayableTrainer?> GetNextScoreTrainer(IPlayableTrainer? last)
        {
            // Returns null after EndSessionNow, or once every plan is spent.
            if (_isEnded || _at >= Plans.Length)
            {
                return null;
            }

            var lesson = await Plans[_at].GetNextScoreTrainer(last);
            if (WarmUpKey != null && Minutes >= UserState.PracticePlan.KeySignatureWarmUpMinutes)
            {
                return null;
            }

            if (lesson == null)
            {
                // The recursion hands the same last trainer to the next plan and repeats until a
                // plan yields a trainer or the plans run out.
                _at++;
                return await GetNextScoreTrainer(last);
            }

            return lesson;
        }
    }

    public static class TrainingSessions
    {
        public static TrainingSession TrainKeySignature(this IUserTrainingState user, KeySignature key)
        {
            return new(user, new ScaleTrainer(user, key),
                new VirtuosoPianistTrainer(user, key));
        }

        public static TrainingSession WarmUpKeySignatures(this IUserTrainingState user, params KeySignature[] keys)
        {
            // Distinct drops repeated keys. Each key becomes a nested session, which works because
            // TrainingSession is itself an ITrainer.
            return new(user,
                keys.Distinct().Select(k => user.TrainKeySignature(k)).ToArray());
        }

        public static TrainingSession TrainScorePart(
            this IUserTrainingState user,
            ScorePart scorePart,
            PlayableIdentifier? playId = null)
        {
            // A null playId trains the whole part.
            return new(user, new ScorePartTrainer(user, scorePart, playId == null ? [] : new[] { playId }));
        }

    }
}
