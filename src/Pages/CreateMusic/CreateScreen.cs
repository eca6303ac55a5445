using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Pages.Account.UserSettings.Lists;
using Pages.Account.UserSettings.Search;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.CreateMusic;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;

namespace Pages.CreateMusic
{
    /// <summary>
    /// Finds music: a search form over the published scores and the list of what it found.
    /// </summary>
    public class CreateScreen : TuneScreen
    {
        private ScoreListController _results;

        public override TuneSitePage Page => Tune.Sitemap.GetPage<CreateMusicPage>();

        protected override void InflateUI()
        {
            _results = AddController(new ScoreListController(Context, Q<ListView>("results"), OnSelectedScore));
            AddController(new SearchMusicFormController(Context, Q("search"), OnSearching));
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
