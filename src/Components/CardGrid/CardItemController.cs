/*
 * Controls one fixed-width card made of a cover image, a title button and an about label that
 * appears on hover. Choosing the card with its button or by clicking anywhere else on it raises
 * OnSelectedItem with the card's item, and RenderData refreshes all three elements from ItemData.
 */
using System;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine.Events;
using UnityEngine.UIElements;
using ZCore.Data;

namespace Components.CardGrid {
public class CardItemController<T> : TuneUiItemController<T> where T : ICardItem {
	public const int CardWidth = 236;
	private readonly Button _selectBtn;
	private readonly Label _aboutLbl;
	private readonly Image _coverImg;
	public UnityEvent<T> OnSelectedItem = new UnityEvent<T>();

	public CardItemController(IZContext context, VisualElement root, T item = default, Action<T> callback = null) :
		base(context, root) {
		_selectBtn = Q<Button>("selectBtn");
		_aboutLbl = Q<Label>("aboutLbl");
		_coverImg = Q<Image>("coverImg");
		// Cover images load asynchronously and are not awaited, so the card is usable before the
		// image arrives.
		if (item?.ImagePath != null) {
			SetCachedImage(_coverImg, item.GetImageUrlForHost(Context.App.Url)).Forget();
		}

		ItemData = item;
		Root.style.width = CardWidth;

		if (callback != null) OnSelectedItem.AddListener((v) => callback(v));

		root.RegisterCallback<PointerEnterEvent>(OnHover);
		root.RegisterCallback<PointerLeaveEvent>(OnHoverOut);
		root.RegisterCallback<ClickEvent>(OnClick);
		AddButtonCallback(_selectBtn, OpenItem);
	}

	private void OnClick(ClickEvent evt) {
		// The select button has its own callback, so ignoring clicks aimed at it keeps one click
		// from raising the event twice.
		if (evt.target == _selectBtn) return;
		OpenItem();
	}

	private void OnHover(PointerEnterEvent evt) {
		// The label appears only when it has text, so items without an about stay plain on hover.
		_aboutLbl.SetDisplayVisible(_aboutLbl.text.Length > 0);
	}

	private void OnHoverOut(PointerLeaveEvent evt) {
		_aboutLbl.SetDisplayVisible(false);
	}

	/// <summary>
	/// Builds the card from the theme's song card template.
	/// </summary>
	public CardItemController(IZContext context, T item = default, Action<T> callback = null) : this(context, Lib.TuneUnityApp.Singleton.Theme.SongCardTemplate.Instantiate(),
		item, callback) {
	}

	private void OpenItem() {
		if (ItemData == null) {
			ZContexts.Warning(Log, "[ITEM] {t} had no data to click", this);
			return;
		}
		OnSelectedItem.Invoke(ItemData);
	}
	
    public override void RenderData() {
        base.RenderData();
        _selectBtn.text = ItemData?.Title;
        if (ItemData?.ImagePath != null) {
            SetCachedImage(_coverImg, ItemData.GetImageUrlForHost(Context.App.Url)).Forget();
        }
        _aboutLbl.text = ItemData?.About;
    }
}
}
