using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Helps;

namespace Pages.Help
{
    /// <summary>
    /// Shows the "help" web page.
    /// </summary>
    public class HelpScreen : WebPageScreen
    {
        public override TuneSitePage Page => Tune.Sitemap.GetPage<HelpPage>();
    }
}
