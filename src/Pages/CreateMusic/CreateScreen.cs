using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Pages.Account.Lessons;
using Pages.Account.UserSettings.Lists;
using Pages.Account.UserSettings.Search;
using Pages.Play.Lessons;
using Pages.Play.MusicLib;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.CreateMusic;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;
using Zenject;

namespace Pages.CreateMusic
{
    /// <summary>
    /// Finds music: a search form over the published scores and the list of what it found; below it
    /// the signed-in user's own scores and their upload, and the lesson chooser.
    /// </summary>
    public class CreateScreen : TuneScreen
    {
        private ScoreListController _results;
        private MyMusicController _myMusic;
        private LessonBehaviour _lesson;
        /// <summary>The lesson chooser's view (holding its lessonList).</summary>
        public VisualTreeAsset ChooseLessonTemplate;

        [Inject]
        public void Constructor(LessonBehaviour lesson) => _lesson = lesson;

        public override TuneSitePage Page => Tune.Sitemap.GetPage<CreateMusicPage>();
        /// <summary>My music plays straight away, so the MIDI devices start as the screen opens.</summary>
        public override bool RequiresInstruments => true;

        protected override void InflateUI()
        {
            _results = AddController(new ScoreListController(Context, Q<ListView>("results"), OnSelectedScore));
            AddController(new SearchMusicFormController(Context, Q("search"), OnSearching));
            _myMusic = AddController(new MyMusicController(this, Q("myMusic")));
            AddButtonCallback(Q<Button>("lessonsBtn"), () => ChooseLesson().Forget());
        }

        public override void OnBecameVisible()
        {
            base.OnBecameVisible();
            if (Tune.IsLoggedIn()) _myMusic.LoadMyScores().Forget();
        }

        /// <summary>
        /// My music plays a score and leaves this screen hidden, so it shows again once play ends
        /// (unless another screen was opened meanwhile).
        /// </summary>
        public override void OnBecameHidden()
        {
            base.OnBecameHidden();
            if (_currentlyPlaying != null) ShowAfterPlay().Forget();
        }

        private async UniTask ShowAfterPlay()
        {
            await UniTask.WaitUntil(() => !Tune.AppFlow.Play.IsPlaying);
            _currentlyPlaying = null;
            // Set again, as PlaySheetMusic does, so the current page is this screen's once more.
            if (Tune.AppFlow.Screens.CurrentScreen == this) Tune.AppFlow.Screens.CurrentScreen = this;
        }

        /// <summary>A lesson is played, so the chooser opens as play does: signed in, with the instruments started.</summary>
        private async UniTask ChooseLesson()
        {
            if (!await PrepareToPlay()) return;
            Tune.AppFlow.Popups.ShowPopup("Choose a lesson", new ChooseLessonController(Context, ChooseLessonTemplate.Instantiate(), _lesson));
        }

        /// <summary>
        /// Null while a search runs, so the list empties until the results come.
        /// </summary>
        private void OnSearching(List<Score> scores) => _results.Items = scores ?? new List<Score>();

        private void OnSelectedScore(Score score)
        {
            _results.Root.ClearSelection();
            PlaySheetMusic(this, score.ArtistSlug, score.Slug).Forget();
        }
    }
}
