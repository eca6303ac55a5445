using IZ.Core.Contexts;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;

namespace Pages.Play;

/// <summary>
/// What started a play session: it hears of each piece as play begins.
/// </summary>
public interface IPlayBehaviourDelegate
{
    IZContext Context { get; }
    void OnBeginningToPlay(IPlayableTrainer trainer);
}
