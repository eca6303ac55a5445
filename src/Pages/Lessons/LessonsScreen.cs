/*
 * Hosts the lessons screen and switches between its browse and preview sub-pages. Card items
 * created here call back into the screen when a lesson is picked. The screen then loads the full
 * lesson from the cache, registers it on the lessons page and navigates to that lesson's preview
 * page. On navigation, SetCurrentSubPageVisible shows one of the two sub-page controllers and
 * gives the preview controller the page's lesson data.
 */
using Components;
using Components.CardGrid;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Lessons;
using Veldetro.Core.Sitemap.Lessons;
using UnityEngine.UIElements;

namespace Pages.Lessons
{
    public class LessonsScreen : TuneScreen<LessonsSubPage>, IDataControllerFactory<Lesson, CardItemController<Lesson>>
    {
        private BrowseLessonsController _browseLessonsController;
        private PreviewLessonsController _previewLessonsController;

        public override Veldetro.Core.Sitemap.TuneSitePage<LessonsSubPage> SitePage => LessonsPage; 
        public LessonsPage LessonsPage => Tune.Sitemap.GetPage<LessonsPage>();
        
        public CardItemController<Lesson> CreateController(Lesson data)
        {
            return new CardItemController<Lesson>(Context, data, OnSelectedLesson);
        }

        private void OnSelectedLesson(Lesson item)
        {
            LoadLesson(item).Forget();
        }

        /// <summary>
        /// The steps run in order: fetch, register on LessonsPage, then navigate and redraw. The
        /// preview page is opened with the clicked card's id.
        /// </summary>
        private async UniTask LoadLesson(Lesson item)
        {
            Log.Information("[LESSON] loading {id}", item.Id);
            var lesson = await Tune.Me.Cache.LoadLesson(item.Id);
            LessonsPage.AddLesson(lesson);
            Navigator.OpenPage(LessonsPage.GetLessonPreview(item.Id));
            RenderData();
        }

        protected override void InflateUI()
        {
            _browseLessonsController = AddController(new BrowseLessonsController(this, Q("browseLessons")));
            _previewLessonsController = AddController(new PreviewLessonsController(this, Q("previewLessons")));
        }

        protected override void RenderData()
        {
            base.RenderData();
        }

        protected override void SetCurrentSubPageVisible(Veldetro.Core.Sitemap.TuneDeepLink deepLink)
        {
            if (SubPage is PreviewLessonsPage previewPage)
            {
                // The lesson data is assigned first, and then visibility is flipped so only the
                // preview shows.
                _previewLessonsController.ItemData = previewPage.Data;
                _previewLessonsController.IsVisible = true;
                _browseLessonsController.IsVisible = false;
            }
            else if (SubPage is null or BrowseLessonsPage)
            {
                _previewLessonsController.IsVisible = false;
                _browseLessonsController.IsVisible = true;
            }
            else
            {
                // Any other sub-page type only logs, and both controllers keep the visibility they
                // had.
                Log.Warning("[LESSONS] handle sub page: {type}", SubPage.GetType().Name);
            }
        }
    }
}
