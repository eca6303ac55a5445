using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.Splash {
/// <summary>
/// A cover with a line of text over the app while something loads; no text means no cover.
/// </summary>
public class LoadingScreen : TuneUiBehaviour {
	private Label _text;
	private string _loadingText;

	protected override bool DefaultHidden => _loadingText == null;

	public void SetLoadingText(string text) {
		_loadingText = text;
		if (IsInflated) _text.text = text;
		IsHidden = text == null;
	}

	/// <summary>
	/// Covers the app with the text until the task ends, whether it succeeds or throws.
	/// </summary>
	public async UniTask RunLoadingTask(string text, UniTask task) {
		SetLoadingText(text);
		try {
			await task;
		} finally {
			SetLoadingText(null);
		}
	}

	protected override void InflateUI() {
		_text = Q<Label>("loadingText");
		_text.text = _loadingText;
	}
}
}
