/*
 * Shows the lesson catalogue as one card-grid section. It loads the lessons from the cache the
 * first time the page becomes visible and reuses them after that.
 */
using System.Collections.Generic;
using Components.CardGrid;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using IZ.Core.Contexts;
using Veldetro.Core.Lessons;
using Veldetro.Core.Sitemap.Lessons;
using UnityEngine.UIElements;

namespace Pages.Lessons
{
    public class BrowseLessonsController : LessonsScreenSubPageController<BrowseLessonsPage>
    {
        private readonly CardGridController<Lesson> _lessonSections;

        private List<Lesson> _lessons;

        protected override void OnBecameVisible()
        {
            base.OnBecameVisible();
            if (_lessons == null)
                LoadLessons().Forget();
        }

        public BrowseLessonsController(LessonsScreen screen, VisualElement root) : base(screen, root)
        {
            _lessonSections = new CardGridController<Lesson>(Context, Q<ScrollView>("lessonsScroll"), screen);
        }

        private async UniTask LoadLessons()
        {
            // Assigning an empty list before awaiting makes _lessons non-null at once, so becoming
            // visible again during the load does not start a second load.
            _lessons = new List<Lesson>();
            _lessons = await Tune.Me.Cache.LoadLessons();
            // Progression lessons
            _lessonSections.SetSection("Lessons", _lessons.ToArray());
        }
    }
}
