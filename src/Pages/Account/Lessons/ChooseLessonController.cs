/*
 * Shows the lessons from the user's cache in a list and starts the lesson the user picks through
 * the given LessonBehaviour. The list is filled asynchronously from the constructor, so RenderData
 * can run before the items arrive.
 */
using Cysharp.Threading.Tasks;
using Audio.Unity.Scores;
using IZ.Core.Contexts;
using IZ.Core.Logs;
using IZ.Core.Settings.Prefs;
using Lib.Analytics;
using Lib.Behaviours;
using Pages.Account.UserSettings.Lists;
using Pages.Play.Lessons;
using Veldetro.Core.Api;
using Veldetro.Core.Lessons;
using UnityEngine.UIElements;

namespace Pages.Account.Lessons
{
    public class ChooseLessonController : TuneUiController
    {
        private readonly LessonListController _listController;
        private readonly LessonBehaviour _lesson;

        public ChooseLessonController(IZContext context, VisualElement root, LessonBehaviour lesson) : base(context, root)
        {
            _lesson = lesson;
            _listController = new LessonListController(context, 
                Q<ListView>("lessonList"),
                OnSelectedLesson);
            // Fire-and-forget: the constructor does not wait, and the list's items are replaced
            // once Tune.Me.Cache.LoadLessons completes.
            LoadLessons().Forget();
        }

        private async UniTask LoadLessons() => _listController.Items = await Tune.Me.Cache.LoadLessons();

        public override void RenderData()
        {
            ZContexts.Information(Log, "[LESSONS] COUNT: {count}", _listController.Items.Count);
        }

        private void OnSelectedLesson(Lesson lesson)
        {
            // Popups close before the lesson starts, which may open the instrument popup at once.
            Tune.AppFlow.ClosePopups();
            // StartLesson is not awaited, so the selection handler returns at once.
            _lesson.StartLesson(lesson.Id).Forget();
        }
    }
}
