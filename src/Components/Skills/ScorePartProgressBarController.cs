using System.Linq;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Training.SkillMaps;
using UnityEngine.UIElements;

namespace Components.Skills {
/// <summary>
/// A bar of the part's playables, each an equal share of it and classed by the level
/// the user reached at it ("skill-Beginner"); the one the attempt plays is "current".
/// </summary>
public class ScorePartProgressBarController : TuneUiController {
	public ScorePartProgressBarController(ScorePartSkillMap skillMap, GradedAttempt attempt, VisualElement root) : base(attempt.Context, root) {
		Root.RemoveAllChildren();
		var playables = skillMap.ScorePart.AllPlayables.ToList();
		foreach (var playable in playables) {
			var el = new VisualElement { name = playable.PlayableId };
			el.style.width = new Length(100f / playables.Count, LengthUnit.Percent);
			el.AddToClassList("skill-" + skillMap.Levels[playable.PlayableId]);
			el.SetActiveClass(playable.PlayableId == attempt.Options.Playable?.PlayableId, "current");
			Root.Add(el);
		}
	}
}
}
