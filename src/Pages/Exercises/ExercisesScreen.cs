/*
 * Lists the scale exercises for the chosen key and plays the one picked. A key change re-renders
 * the screen, which asks the scales seed for that key's scores. A selection starts playing the
 * score found by its artist slug and slug.
 */
using Components.Music;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Pages.Account.UserSettings.Lists;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Exercises;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Exercises;
using UnityEngine.UIElements;

namespace Pages.Exercises
{
    /// <summary>
    /// Scale exercises: pick a key ("Any" lists every key's scales), then a scale to play it.
    /// </summary>
    public class ExercisesScreen : TuneScreen
    {
        private KeySignatureController _key;
        private ScoreListController _scales;

        public override TuneSitePage Page => Tune.Sitemap.GetPage<ExercisesPage>();

        protected override void InflateUI()
        {
            _key = AddController(new KeySignatureController(Context, Q("key")));
            // The new key passed in is ignored; RenderData reads the controller's
            // CurrentKeySignature instead.
            _key.OnKeySignatureChanged.AddListener(_ => RenderData());
            _scales = AddController(new ScoreListController(Context, Q<ListView>("scales"), OnSelectedScale));
        }

        protected override void RenderData()
        {
            base.RenderData();
            // This runs on every render, so the scale list follows each key change.
            _scales.Items = Lib.TuneLib.Find<ScalesSeed>().GetKeySignatureScores(_key.CurrentKeySignature);
        }

        private void OnSelectedScale(Score score)
        {
            _scales.Root.ClearSelection();
            PlaySheetMusic(this, score.ArtistSlug, score.Slug).Forget();
        }
    }
}
