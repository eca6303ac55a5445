/*
 * Top app bar that shows a title and switches between a user button and a visitor button depending
 * on the session's role. Injection subscribes to session changes, and each change re-renders only
 * when IsInflated is true. Both buttons open the same account page, and the hamburger button
 * toggles the side menu.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Pages;
using Veldetro.Core;
using Veldetro.Core.Sitemap.Account;
using UnityEngine.UIElements;
using Zenject;

namespace Components.AppBar {
public class AppBarUI : TuneUiBehaviour {
	private Button _userBtn;
	private Button _visitorBtn;
	private Button _hamburgerBtn;
	private Label _titleLabel;

	[Inject]
	public void Constructor() {
		ZContexts.GetRequiredService<IZ.Core.Auth.IStoredUserSession>(Context).OnUserSessionChanged += OnSessionChange; ;
	}

	private void OnSessionChange(object sender, IZ.Core.Auth.IZSession session) {
		if (IsInflated) RenderData();
	}

	private void OnOpenUser() {
		Navigator.OpenPage<AccountPage, MyAccountPage>();
	}

	private void ToggleSideMenu() {
		Navigator.AppFlow.ToggleSideMenu();
	}

	public void SetTitle(string title) {
		_titleLabel.text = title;
	}

	protected override void RenderData() {
		base.RenderData();
		// A missing session makes the nullable comparison false, so visitors and roles below
		// Player see the visitor button instead of the user button.
		var isUser = ZContexts.GetRequiredService<TunePrefs>(Context).Session?.UserRole >= IZRole.Player;
		_userBtn.SetDisplayVisible(isUser);
		_visitorBtn.SetDisplayVisible(!isUser);
	}

	protected override void InflateUI() {
		_titleLabel = Q<Label>("title");
		_userBtn = Q<Button>("userBtn");
		_visitorBtn = Q<Button>("visitorBtn");
		_hamburgerBtn = Q<Button>("hamburgerBtn");
		this.AddButtonCallback(_userBtn, OnOpenUser);
		this.AddButtonCallback(_visitorBtn, OnOpenUser);
		this.AddButtonCallback(_hamburgerBtn, ToggleSideMenu);
	}
}
}
