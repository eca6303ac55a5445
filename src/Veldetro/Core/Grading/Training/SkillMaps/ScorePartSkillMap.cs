using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Grading.Training.SkillMaps;

/// <summary>The user's level at each playable of a part, by playable id.</summary>
public class ScorePartSkillMap
{
    public ScorePart ScorePart { get; }
    public Dictionary<string, SkillLevel> Levels { get; }

    public ScorePartSkillMap(IUserTrainingState state, ScorePart scorePart)
    {
        ScorePart = scorePart;
        Levels = scorePart.AllPlayables.ToDictionary(p => p.PlayableId, state.GetPlayableSkillLevel);
    }
}
