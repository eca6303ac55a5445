using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib.Behaviours;
using Veldetro.Core.Grading.Graded;
using UnityEngine.UIElements;

namespace Pages.Skills {
/// <summary>How an attempt went: its score, accuracy, timing and notes hit, and the points earned.</summary>
public class AttemptScoreController : TuneUiItemController<GradedAttempt> {
	private readonly Label _score;
	private readonly Label _details;

	public AttemptScoreController(IZContext context, VisualElement root) : base(context, root) {
		_score = Q<Label>("score");
		_details = Q<Label>("details");
	}

	public override void RenderData() {
		if (ItemData == null) return;
		_score.text = $"{ItemData.Score.BipPct()}%";
		_details.text = $"{ItemData.Accuracy.BipPct()}% accuracy, {ItemData.Timing.BipPct()}% timing, {ItemData.NotesHit}/{ItemData.NoteCount} notes, {ItemData.Points} pts";
	}
}
}
