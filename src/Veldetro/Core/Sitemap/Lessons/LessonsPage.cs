/*
 * Builds the lessons section of the site: a fixed browse page plus one preview page per added
 * lesson, each holding a page per step. Two dictionaries index the previews by lesson id and the
 * step pages by step id.
 */
using System.Collections.Generic;
using IZ.Core.Contexts;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Sitemap.Lessons
{
    public class LessonsPage : TuneSitePage<LessonsSubPage>
    {
        private readonly Dictionary<string, PreviewLessonsPage> _previewLessons = new Dictionary<string, PreviewLessonsPage>();
        /// <summary>
        /// Step pages by step id, filled as each lesson's preview is built.
        /// </summary>
        private readonly Dictionary<string, PlayStepLessonsPage> _playStepLessonsPages = new Dictionary<string, PlayStepLessonsPage>();
        
        public PreviewLessonsPage GetLessonPreview(string id) => _previewLessons.GetValueOrDefault(id);
        public PlayStepLessonsPage GetLessonPlayStep(string id) => _playStepLessonsPages.GetValueOrDefault(id);

        public LessonsPage(IZContext context) : base(context, TuneSiteCategory.Lessons, "Lessons")
        {
            AddSubPage(new BrowseLessonsPage(this));
        }

        /// <summary>
        /// A lesson id seen before only has its Data swapped; its step pages, the step index and
        /// the path registered when it was first added are left as they were.
        /// </summary>
        public void AddLesson(Lesson fullLesson)
        {
            if (_previewLessons.TryGetValue(fullLesson.Id, out var preview))
            {
                preview.Data = fullLesson;
                return;
            }

            var newPreview = new PreviewLessonsPage(this, fullLesson);
            _previewLessons[fullLesson.Id] = newPreview;
            // Step ids share one index across all lessons, so a step id reused by another lesson
            // then resolves to the newer page.
            foreach (var stepPage in newPreview.Steps) _playStepLessonsPages[stepPage.Data.Id] = stepPage;
            AddSubPage(newPreview);
        }
    }
}
