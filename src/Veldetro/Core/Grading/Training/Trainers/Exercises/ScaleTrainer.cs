using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Grading.Training.Trainers.Weights;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Exercises;

namespace Veldetro.Core.Grading.Training.Trainers.Exercises;

/// <summary>
/// Warms up a key on the sections of its scale: each round the heaviest section still at
/// beginner or below, trained past beginner as a warm-up.
/// </summary>
public class ScaleTrainer : Trainer
{
    public ScaleTrainer(IUserTrainingState user, KeySignature key)
        : this(user, key, new ScalesSeed { Context = user.Context }.GetKeySignatureExercisePlayables(key, user.InstrumentType).ToArray()) { }

    protected ScaleTrainer(IUserTrainingState user, KeySignature key, IAmPlayable[] playables) : base(user, playables)
    {
        WarmUpKey = key;
    }

    protected override Task<List<IPlayableTrainer>> GetTrainingSequence(int seq) => GetNextTrainers(SkillLevel.Beginner);

    protected override IPlayableTrainer GetTrainer(WeightedPlayable w) => ((PlayableTrainer)base.GetTrainer(w)).AsWarmup(WarmUpKey);
}

/// <summary>Warms up a key on the triads of its scale, up and down: its segments in order, each trained past
/// beginner as a warm-up (unweighed: a triad not yet played would weigh nothing).</summary>
public class VirtuosoPianistTrainer : ScaleTrainer
{
    public VirtuosoPianistTrainer(IUserTrainingState user, KeySignature key)
        : base(user, key, new ScalesSeed { Context = user.Context }.GetChordScale(key).Stub(user.Context).Parts
            .Where(p => p.Instrument == user.InstrumentType).SelectMany(p => p.Segments).Cast<IAmPlayable>().ToArray()) { }

    protected override Task<List<IPlayableTrainer>> GetTrainingSequence(int seq) => Task.FromResult(seq > 0 ? new List<IPlayableTrainer>()
        : new TrainPlayablePastLevel(Context, UserState, SkillLevel.Beginner, Playables).AsWarmup(WarmUpKey).ToTrainingList());
}
