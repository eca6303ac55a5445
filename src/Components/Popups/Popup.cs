/*
 * Wraps caller-supplied content in a popup template with a title and close button, and marks the
 * content visible on creation. The content's IsVisible flag serves as the open state: WaitForClose
 * polls it, the close button clears it before asking the manager to close this popup, and the
 * manager's OnClosed call clears it again and runs the optional close callback.
 */
using System;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Components.Popups {
public class Popup : TuneUiController {
    private readonly PopupManager _manager;
    private readonly Button _closeButton;
    private readonly Label _titleLabel;
    private readonly VisualElement _container;
    private readonly TuneUiController _content;
    private readonly Action _onClose;

    public Popup(PopupManager manager, VisualElement root, string title, TuneUiController content, Action onClose = null) : base(manager.Context, root) {
        _manager = manager;
        _onClose = onClose;
        _closeButton = Q<Button>("closeBtn");
        _closeButton.clicked += OnClickedClose;
        _titleLabel = Q<Label>("titleLbl");
        _titleLabel.text = title;
        _container = Q<VisualElement>("container");
        this._content = content;
        _container.Add(content.Root);
        content.IsVisible = true;
        content.Root.SetDisplayHidden(false);
    }

    public UniTask WaitForClose() {
        return UniTask.WaitUntil(() => !_content.IsVisible);
    }

    public void OnClosed() {
        _content.IsVisible = false;
        _onClose?.Invoke();
    }

    private void OnClickedClose() {
        this._content.IsVisible = false;
        _manager.ClosePopup(this);
    }

    /// <summary>
    /// Detaches the close handler so a disposed popup no longer reacts to clicks.
    /// </summary>
    public override void Dispose() {
        _closeButton.clicked -= OnClickedClose;
        base.Dispose();
    }
}
}
