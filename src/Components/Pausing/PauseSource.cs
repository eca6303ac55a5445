using System;

namespace Components.Pausing {
/// <summary>
/// Who holds the app paused; AppFlow keeps one bit per source.
/// </summary>
[Flags]
public enum PauseSource {
	None = 0,
	App = 1,
	User = 2,
	Controls = 4,
}
}
