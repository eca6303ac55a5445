/*
 * Base for sheet music sub pages, stripping SheetMusicPage from type names when deriving path
 * components.
 */
namespace Veldetro.Core.Sitemap.SheetMusic
{
    public class SheetMusicSubPage : TuneSubPage
    {
        protected override string SubPageSuffix => @"SheetMusicPage";

        public SheetMusicSubPage(TuneSitePage sitePage, TuneSubPage parent = null) : base(sitePage, parent)
        {
        }
    }
}
