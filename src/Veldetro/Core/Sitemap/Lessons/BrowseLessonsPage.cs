/*
 * Fixed lessons sub page whose path component is its type name with LessonsPage removed, then
 * slugified.
 */
namespace Veldetro.Core.Sitemap.Lessons
{
    public class BrowseLessonsPage : LessonsSubPage
    {
        public BrowseLessonsPage(LessonsPage sitePage) : base(sitePage)
        {
        }
    }
}
