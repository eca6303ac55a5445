/*
 * Defines the site's top-level pages and supplies the content-managed pages listed in the sitemap.
 * The constructor registers thirteen category pages in a fixed order; GetSitemapPages queries
 * published web page content that has no redirect path and loads it as sitemap entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Navigation;
using IZ.Core.Utils;
using Veldetro.Core.Sitemap.About;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Admin;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Sitemap.CreateMusic;
using Veldetro.Core.Sitemap.Exercises;
using Veldetro.Core.Sitemap.Helps;
using Veldetro.Core.Sitemap.Home;
using Veldetro.Core.Sitemap.Jams;
using Veldetro.Core.Sitemap.Lessons;
using Veldetro.Core.Sitemap.SheetMusic;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Sitemap
{
    public class TuneSitemap : Sitemap<TuneSitePage, TuneDeepLink>
    {
        public TuneSitemap(ZApp app) 
            : base(app)
        {
            AddPages(
                new HomePage(Context),
                new AuthPage(Context),
                new AccountPage(Context),
                new CreateMusicPage(Context),
                new ExercisesPage(Context),
                new LessonsPage(Context),
                new SheetMusicPage(Context),
                new JamPage(Context),
                new InstallPage(Context),
                new HelpPage(Context),
                new AboutPage(Context),
                new ContactPage(Context),
                new AdminPage(Context)
            );
        }
        
        public override async Task<List<ISitemapPage>> GetSitemapPages(IZContext context)
        {
            var ret = new List<ISitemapPage>();
            // Redirecting pages are filtered out in the query itself, so none of them reach the
            // sitemap.
            var models = await DataModelLoader.LoadDataModelsAsync(
                context.QueryFor<WebPageContent>(null, DataModelTracking.Full)
                    .FetchDefaultWebPageContent()
                    .FilterIsPublished()
                    .Filter(wp => wp.RedirectToPath == null)
            );

            // The starting list is empty, so the result is the loaded models with duplicates
            // removed by Union's default equality.
            return ret.Union(models).ToList();
        }
    }
}
