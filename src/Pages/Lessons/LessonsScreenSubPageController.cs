/*
 * Base for the lessons screen's sub-page controllers, limited to LessonsSubPage types, keeping a
 * typed reference to the owning LessonsScreen.
 */
using Lib.Behaviours;
using Veldetro.Core.Sitemap.Lessons;
using UnityEngine.UIElements;

namespace Pages.Lessons
{
    public class LessonsScreenSubPageController<T> : TuneScreenSubPageController<T> where T : LessonsSubPage
    {
        public readonly LessonsScreen LessonsScreen;

        protected LessonsScreenSubPageController(LessonsScreen screen, VisualElement root) : base(screen, root)
        {
            LessonsScreen = screen;
        }
    }
}
