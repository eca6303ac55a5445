/*
 * Base for lessons sub pages that strips LessonsPage from type names when deriving path components
 * and keeps a back reference to the owning lessons page.
 */
namespace Veldetro.Core.Sitemap.Lessons
{
    public class LessonsSubPage : TuneSubPage
    {
        protected override string SubPageSuffix => @"LessonsPage";
        public LessonsPage LessonsPage { get; private set; }
        
        protected LessonsSubPage(LessonsPage sitePage, LessonsSubPage parent = null) : base(sitePage, parent)
        {
            LessonsPage = sitePage;
        }
    }
}
