using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.Toasts {
/// <summary>
/// Shows short messages stacked in the "toasts" container; each one goes away after a few seconds.
/// </summary>
public class ToastManager : TuneUiBehaviour {
	public const int ToastMilliseconds = 5000;
	private VisualElement _toasts;

	public void ShowInfo(string message) => ShowToast(ZEventLevel.Information, null, message);

	public void ShowWarning(string title, string message) => ShowToast(ZEventLevel.Warning, title, message);

	public void ShowError(string title, string message = null) => ShowToast(ZEventLevel.Error, title, message);

	/// <summary>
	/// A missing title or message is left out; the toast carries a class for its level, e.g. "toast-warning".
	/// </summary>
	public void ShowToast(ZEventLevel level, string title, string message) {
		ZContexts.Information(Log, "[TOAST] {level} {title}: {message}", level, title, message);
		if (_toasts == null) return;
		var toast = new VisualElement();
		toast.AddToClassList("toast");
		toast.AddToClassList("toast-" + level.ToString().ToLowerInvariant());
		if (!string.IsNullOrEmpty(title)) toast.Add(new Label { name = "toastTitle", text = title });
		if (!string.IsNullOrEmpty(message)) toast.Add(new Label { name = "toastMessage", text = message });
		_toasts.Add(toast);
		RemoveLater(toast).Forget();
	}

	private async UniTask RemoveLater(VisualElement toast) {
		await UniTask.Delay(ToastMilliseconds);
		toast.RemoveFromHierarchy();
	}

	protected override void InflateUI() {
		_toasts = Q<VisualElement>("toasts");
	}
}
}
