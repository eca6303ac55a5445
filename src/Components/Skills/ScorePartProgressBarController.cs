using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Training.SkillMaps;
using UnityEngine.UIElements;

namespace Components.Skills {
/// <summary>
/// A bar of the part's sections, each an equal share of it and classed by the level the user
/// reached at it ("skill-Beginner"); the one the attempt plays is "current".
/// </summary>
public class ScorePartProgressBarController : TuneUiController {
	public ScorePartProgressBarController(ScorePartSkillMap skillMap, GradedAttempt attempt, VisualElement root) : base(attempt.Context, root) {
		Root.RemoveAllChildren();
		var segments = skillMap.ScorePart.Segments;
		var playing = attempt.Options.Playable?.PlayableId + "/";
		foreach (var segment in segments) {
			var el = new VisualElement { name = segment.PlayableId };
			el.style.width = new Length(100f / segments.Count, LengthUnit.Percent);
			el.AddToClassList("skill-" + skillMap.Levels[segment.PlayableId]);
			el.SetActiveClass(playing.StartsWith(segment.PlayableId + "/"), "current");
			Root.Add(el);
		}
	}
}
}
