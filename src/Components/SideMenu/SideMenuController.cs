/*
 * Side menu that lists the configured SideMenuItems, keeping only enabled items and showing
 * admin-only screens only to users with the Owner role or higher. Clicking an entry opens its deep
 * link and hides the menu. ScreenManager calls OnScreenChanged so the highlighted row follows the
 * current screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib.Behaviours;
using TMPro;
using Veldetro.Core.Sitemap;
using UnityEngine;
using UnityEngine.UIElements;
using Zenject;
using Image = UnityEngine.UIElements.Image;

namespace Components.SideMenu {
public class SideMenuController : TuneUiBehaviour {
	public List<SideMenuItem> Items = new List<SideMenuItem>();
	private SideMenuListController _listController;
	private Label _versionLabel;
	/// <summary>
	/// The list is rebuilt on every access, so the filter sees the current user's role at that
	/// moment.
	/// </summary>
	private List<SideMenuItem> MenuItems => Items
		.Where(i => !i.Disabled && (!i.Screen.AdminRequired || Tune.CurrentUser?.Role >= IZRole.Owner))
		.ToList();

	protected override bool DefaultHidden => true;

	[Inject]
	public void Constructor(Pages.AppFlow flow) {
		gameObject.SetActive(true);
	}

	protected override void InflateUI() {
		// The list starts with the items visible at inflation, and RenderData replaces them later.
		this._listController = new SideMenuListController(Context, Q<ListView>("list"), OnClickedMenuItem, MenuItems.ToArray());
		this._versionLabel = Q<Label>("version");
	}

	public void OnScreenChanged(TuneScreen screen) {
		if (IsInflated) UpdateSelection(screen);
	}

	private void UpdateSelection(TuneScreen screen) {
		// The index points into the filtered list, which matches the rows shown; a null or
		// unlisted screen clears the selection.
		var selectedIndex = screen == null ? -1 : MenuItems.FindIndex(i => i.Screen == screen);
		if (selectedIndex >= 0)
			_listController.Root.SetSelectionWithoutNotify(new List<int> { selectedIndex });
		else _listController.Root.ClearSelection();
	}

	private void OnClickedMenuItem(SideMenuItem menuItem) {
		// Opening the link is not awaited, so the menu hides straight away.
		Navigator.AppFlow.OpenLink(menuItem.GetDeepLink(Context)).Forget();
		IsHidden = true;
	}

	protected override void RenderData() {
		base.RenderData();
		this._listController.Items = MenuItems;
		var v = Tune.Install.SemVer;
		// For example, version 1.4.2 with metadata abc renders as v1.4.2 #abc.
		_versionLabel.text = $"v{v.Major}.{v.Minor}.{v.Patch} #{v.Metadata}";
	}
}

[Serializable]
public class SideMenuItem : IItemizable, IItemizable<string> {
	[SerializeField] public string Name;
	[SerializeField] public string DeepLinkPath = "";
	[SerializeField] public Texture2D Icon;
	[SerializeField] public bool Disabled;
	[SerializeField] public TuneScreen Screen;
	private Sprite _icon;

	public TuneDeepLink GetDeepLink(IZContext context) {
		// An empty or whitespace-only path falls back to the screen page's own deep link.
		return !string.IsNullOrWhiteSpace(DeepLinkPath)
			? TuneDeepLink.FromPath(context, DeepLinkPath)
			: Screen.Page.GetTuneDeepLink();
	}

	/// <summary>
	/// The sprite covers the whole texture with a zero pivot; it is created once and then reused.
	/// </summary>
	public Sprite IconSprite => _icon ?? (_icon = Sprite.Create(Icon, new Rect(0, 0, Icon.width, Icon.height), Vector2.zero));

	public string ItemId => Name;
}

public class SideMenuItemController : ListItemController<SideMenuItem> {
	private readonly Label _label;
	private readonly Image _image;

	public SideMenuItemController(IZContext context, VisualElement root) : base(context, root) {
		_label = root.Q<Label>("label");
		_image = root.Q<Image>("icon");
	}

	public override void RenderData() {
		_label.text = Item.Name;
		_image.image = Item.Icon;
		base.RenderData();
	}
}

public class SideMenuListController : ListController<SideMenuItem, SideMenuItemController> {
	public SideMenuListController(IZContext context, ListView list, Action<SideMenuItem> callback, params SideMenuItem[] items) : base(context, list, callback, items) {
		// Every row uses a fixed height of 24.
		list.fixedItemHeight = 24;
	}

	protected override SideMenuItemController CreateController(VisualElement container) {
		return new SideMenuItemController(this.Context, container);
	}
}
}
