using System;
using System.Linq;
using Lib.UI;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Training.SkillMaps;
using UnityEngine.UIElements;

namespace Pages.Skills
{
    /// <summary>
    /// A bar across the score part: one block a playable, classed by the user's level there
    /// ("skill-Beginner"), and the block(s) the attempt plays marked "current". Disposing clears it.
    /// </summary>
    public class ScorePartProgressBarController : IDisposable
    {
        private readonly VisualElement _root;

        public ScorePartProgressBarController(ScorePartSkillMap skillMap, GradedAttempt attempt, VisualElement root)
        {
            _root = root;
            _root.RemoveAllChildren();
            foreach (var playable in skillMap.ScorePart.AllPlayables)
            {
                var block = new VisualElement { name = playable.PlayableId };
                block.AddToClassList("skill-" + skillMap.Levels[playable.PlayableId]);
                block.SetActiveClass(attempt.Options.Playable?.PlayableId == playable.PlayableId, "current");
                _root.Add(block);
            }
        }

        public void Dispose() => _root.RemoveAllChildren();
    }
}
