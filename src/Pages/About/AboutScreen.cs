using Veldetro.Core.Sitemap;

namespace Pages.About
{
    /// <summary>
    /// Shows the "about" web page.
    /// </summary>
    public class AboutScreen : WebPageScreen
    {
        public override TuneSitePage Page => Tune.Sitemap.GetPage<Veldetro.Core.Sitemap.About.AboutPage>();
    }
}
