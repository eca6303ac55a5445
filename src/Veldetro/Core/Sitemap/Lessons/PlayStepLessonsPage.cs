/*
 * Page for one lesson step, nested under its lesson's preview page and addressed by the step's
 * ItemId.
 */
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Sitemap.Lessons
{
    public class PlayStepLessonsPage : LessonsSubPage<LessonStep>
    {
        public PlayStepLessonsPage(PreviewLessonsPage parent, LessonStep data) 
            : base(parent.LessonsPage, parent, data)
        {
        }
    }
}
