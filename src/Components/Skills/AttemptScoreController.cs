using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Grading.Graded;
using UnityEngine.UIElements;

namespace Components.Skills {
/// <summary>
/// An attempt's result: score, accuracy and timing as percentages, notes hit of all and extra notes.
/// </summary>
public class AttemptScoreController : TuneUiItemController<GradedAttempt> {
	private readonly Label _score;
	private readonly Label _accuracy;
	private readonly Label _timing;
	private readonly Label _notes;

	public AttemptScoreController(IZContext context, VisualElement root) : base(context, root) {
		_score = Q<Label>("score");
		_accuracy = Q<Label>("accuracy");
		_timing = Q<Label>("timing");
		_notes = Q<Label>("notes");
	}

	/// <summary>
	/// Grades are in basis points, so 9250 shows as "92.5%".
	/// </summary>
	private static string Pct(short bips) => $"{bips / 100m:0.#}%";

	public override void RenderData() {
		base.RenderData();
		if (ItemData == null) return;
		_score.text = Pct(ItemData.Score);
		_accuracy.text = Pct(ItemData.Accuracy);
		_timing.text = Pct(ItemData.Timing);
		_notes.text = $"{ItemData.NotesHit}/{ItemData.NoteCount} notes" + (ItemData.NotesExtra > 0 ? $", {ItemData.NotesExtra} extra" : "");
	}
}
}
