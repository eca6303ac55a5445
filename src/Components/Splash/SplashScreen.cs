using Lib.Behaviours;

namespace Components.Splash {
/// <summary>
/// The cover shown while the app starts; AppFlow switches its object on and off.
/// </summary>
public class SplashScreen : TuneView {
	protected override void InflateUI() { }
}
}
