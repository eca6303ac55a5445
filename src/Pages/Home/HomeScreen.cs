using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Home;

namespace Pages.Home
{
    /// <summary>
    /// The landing screen (the empty path).
    /// </summary>
    public class HomeScreen : TuneScreen
    {
        public override TuneSitePage Page => Tune.Sitemap.GetPage<HomePage>();
        protected override void InflateUI() { }
    }
}
