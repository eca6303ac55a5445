/*
 * Current page for this sitemap, built either from a raw path parsed into a deep link that is null
 * when invalid, or from an existing deep link and its path.
 */
using IZ.Core.Contexts;
using IZ.Core.Navigation;

namespace Veldetro.Core.Sitemap
{
    public class TuneCurrentPage : CurrentPage<TuneSitePage, TuneDeepLink, TuneSitemap>
    {
        public TuneCurrentPage(IZContext context, string path, TuneSitemap sitemap) 
            : base(context, path, sitemap, TuneDeepLink.FromPath(context, path))
        {
        }

        public TuneCurrentPage(IZContext context, TuneDeepLink deepLink, TuneSitemap sitemap) 
            : base(context, deepLink.Path, sitemap, deepLink)
        {
        }
    }
}
