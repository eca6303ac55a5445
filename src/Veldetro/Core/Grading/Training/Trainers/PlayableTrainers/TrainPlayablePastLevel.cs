using IZ.Core.Contexts;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;

/// <summary>Trains each playable in turn until the user's level at it is past the level.</summary>
public class TrainPlayablePastLevel : PlayableTrainer
{
    public SkillLevel Level { get; }

    public TrainPlayablePastLevel(IZContext context, IUserTrainingState user, SkillLevel level, params IAmPlayable[] playables)
        : base(context, user, playables)
    {
        Level = level;
    }

    /// <summary>The playable at the user's starting level for it, or null once past the level.</summary>
    protected override GradingOptions GetGradingOptions(IAmPlayable playable, GradedAttempt lastAttempt) =>
        UserState.GetPlayableSkillLevel(playable) > Level ? null
            : GradingOptions.ForPlayable(playable).WithSkillLevel(GetStartingSkillLevel(playable));
}
