using IZ.Core.Contexts;
using IZ.Core.Navigation;
using Veldetro.Core.Sitemap;

namespace Veldetro.Core.Clients
{
    /// <summary>
    /// Opens the client's pages by deep link and keeps the page shown now.
    /// </summary>
    public abstract class TuneClientNavigator : LogicBase
    {
        public TuneSitemap Sitemap { get; }
        public TuneCurrentPage CurrentPage { get; protected set; }

        protected TuneClientNavigator(IZContext context, TuneSitemap sitemap) : base(context)
        {
            Sitemap = sitemap;
        }

        public abstract void OpenDeepLink(TuneDeepLink deepLink);

        public virtual void OpenPage(ISitePage content, params string[] paths)
        {
            if (content?.GetDeepLink(paths) is TuneDeepLink deepLink) OpenDeepLink(deepLink);
            else ZContexts.Warning(Log, "[DL] no way to open {page} {dl}", content, string.Join('/', paths));
        }

        /// <summary>
        /// Opens the sub-page of type TS under the site's page of type TP.
        /// </summary>
        public void OpenPage<TP, TS>(params string[] paths) where TP : TuneSitePage where TS : TuneSubPage
        {
            OpenPage(Sitemap.GetPage<TP>().GetSubPage(typeof(TS)), paths);
        }

        public virtual void SetCurrentPage(TuneCurrentPage page, SetPageOptions opts)
        {
            CurrentPage = page;
        }

        public void SetCurrentPage(TuneDeepLink deepLink, SetPageOptions opts = null)
        {
            SetCurrentPage(new TuneCurrentPage(Context, deepLink, Sitemap), opts ?? new SetPageOptions());
        }

        /// <summary>
        /// Records what the current page shows, such as a web page it loaded.
        /// </summary>
        public void SetCurrentPageContent(ISitemapPage content) => CurrentPage?.SetContent(content);

        /// <summary>
        /// Opens an address outside the app.
        /// </summary>
        protected virtual void OpenWebUrl(string url)
        {
            ZContexts.Information(Log, "[DL] open web {url}", url);
        }
    }

    /// <summary>
    /// What else happens when the current page is set.
    /// </summary>
    public class SetPageOptions
    {
        public bool Save { get; init; }
        public bool ChangeUrl { get; init; }
        public bool SendPageView { get; init; }
    }
}
