/*
 * Page for one lesson, addressed by the lesson's ItemId; its constructor builds one child page per
 * step in ascending Order and keeps them in Steps in that same order.
 */
using System.Collections.Generic;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Sitemap.Lessons
{
    public class PreviewLessonsPage : LessonsSubPage<Lesson>
    {
        public List<PlayStepLessonsPage> Steps { get; } = new List<PlayStepLessonsPage>();

        public PreviewLessonsPage(LessonsPage lp, Lesson lesson) : base(lp, lesson)
        {
            foreach (var step in lesson.Steps.OrderBy(s => s.Order))
            {
                var newStepPage = new PlayStepLessonsPage(this, step);
                AddSubPage(newStepPage);
                Steps.Add(newStepPage);
            }
        }
    }
}
