/*
 * Keeps a stack of open popups inside a wrapper over a click mask, and hides itself whenever the
 * stack is empty. ShowPopup pushes a new popup and reports a screen view when analytics exist.
 * ClosePopup, mask clicks and CloseAllPopups remove popups from the top unless ClosePopup is given
 * a specific popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Pages;
using UnityEngine.UIElements;
using Zenject;

namespace Components.Popups {
public class PopupManager : TuneUiBehaviour {
    public VisualTreeAsset PopupTemplate;
    private VisualElement _mask;
    private VisualElement _wrapper;
    private List<Popup> _popups = new List<Popup>();
    private AppFlow _appFlow;

    protected override bool DefaultHidden => true;

    [Inject]
    public void Constructor(AppFlow flow) {
        this._appFlow = flow;
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// With no argument the most recently shown popup closes; with an empty stack nothing happens
    /// and null is returned.
    /// </summary>
    public Popup ClosePopup(Popup popup = null) {
        if (popup == null) {
            popup = _popups.LastOrDefault();
        }
        if (popup == null) return null;
        popup.Root.RemoveFromHierarchy();
        _popups.Remove(popup);
        popup.OnClosed();
        popup.Dispose();
        IsHidden = !_popups.Any();
        return popup;
    }

    public void CloseAllPopups() {
        // Each pass removes one popup, so the loop ends once the stack is empty.
        while (_popups.Any()) {
            ClosePopup();  
        }
    }

    private void OnClickedMask(ClickEvent clickEvent) {
        // Only clicks on the backdrop itself close the top popup; clicks that bubble up from
        // inside a popup have other targets.
        if (clickEvent.target == _wrapper || clickEvent.target == _mask) {
            ClosePopup();
            clickEvent.StopPropagation();
        }
    }

    public Popup ShowPopup(string title, TuneUiController content, Action onClose = null) {
        var el = PopupTemplate.Instantiate();
        el.style.maxHeight = new Length(60, LengthUnit.Percent);
        var popup = new Popup(this, el, title, content, onClose);
        _wrapper.Add(popup.Root);
        _popups.Add(popup);
        IsHidden = false;
        Context.Analytics?.ScreenView(title, content.GetType().Name);
        return popup;
    }

    protected override void InflateUI() {
        _mask = Q<VisualElement>("mask");
        _wrapper = Q<VisualElement>("wrapper");

        _mask.RegisterCallback<ClickEvent>(OnClickedMask);
    }

    public override void Dispose() {
        _mask.UnregisterCallback<ClickEvent>(OnClickedMask);
        base.Dispose();
    }
}
}
