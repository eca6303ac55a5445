using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Grading.Training;

/// <summary>Something that trains a user: on a key's warm-up when it has a key, for the minutes played so far.</summary>
public interface ITrainerBase
{
    IUserTrainingState UserState { get; }
    KeySignature WarmUpKey { get; }
    double Minutes { get; }
}

/// <summary>Hands out one playable trainer after another; null when it is done.</summary>
public interface ITrainer : ITrainerBase
{
    Task<IPlayableTrainer> GetNextScoreTrainer(IPlayableTrainer last);
}
