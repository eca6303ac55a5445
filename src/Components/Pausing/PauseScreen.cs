/*
 * Holds an empty pause screen behaviour and extension methods over PauseSource. Any source above
 * None counts as paused, and music is hidden when the pause screen is visible or the source is
 * Controls.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Reactive;
using Lib.Behaviours;
using Lib.Extensions;
using Lib.Game.Listeners;
using Lib.Game.Video;
using Lib.UI;
using Veldetro.Core.Metronomes;
using Veldetro.Core.Sounds;
using UnityEngine.UIElements;

namespace Components.Pausing {
public class PauseScreen : TuneUiBehaviour {
	protected override void InflateUI() {
	}
}

public static class PauseSources {
	public static bool IsPaused(this PauseSource s) => s > PauseSource.None;

	public static bool IsMusicHidden(this PauseSource s) {
		return s.IsPauseScreenVisible() || (s == PauseSource.Controls);
	}

	public static bool IsPauseScreenVisible(this PauseSource s) {
		return false;
	}
}
}
