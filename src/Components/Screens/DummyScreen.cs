/*
 * Placeholder screen that reports the home page, leaves the URL unchanged and builds no UI.
 */
using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Home;

namespace Components.Screens {
public class DummyScreen : TuneScreen {
    public override TuneSitePage Page => Tune.Sitemap.GetPage<HomePage>();
    public override bool ShouldChangeUrl => false;
    protected override void InflateUI() { }
}
}
