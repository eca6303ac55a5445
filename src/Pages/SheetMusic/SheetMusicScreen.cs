using System.Linq;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.SheetMusic;
using UnityEngine.UIElements;

namespace Pages.SheetMusic
{
    /// <summary>
    /// Sheet music by artist and score slug ("sheet-music/artist/score"): a link to a score plays it.
    /// </summary>
    public class SheetMusicScreen : TuneScreen<SheetMusicSubPage>
    {
        private Label _title;

        public SheetMusicPage SheetMusicPage => Tune.Sitemap.GetPage<SheetMusicPage>();
        public override TuneSitePage<SheetMusicSubPage> SitePage => SheetMusicPage;

        /// <summary>
        /// Artist and score pages are made as their links are opened.
        /// </summary>
        protected override TuneSubPage GetSubPage(TuneDeepLink link) => SheetMusicPage.LoadSubPage(link.Parts.Skip(1).ToArray());

        public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            await base.HandleDeepLink(link, isWebNav);
            if (SubPage is PlaySheetMusicPage play) PlaySheetMusic(this, play.ArtistPage.PathComponent, play.PathComponent).Forget();
        }

        protected override void RenderData()
        {
            base.RenderData();
            _title.text = SubPage is PlaySheetMusicPage play ? $"{play.ArtistPage.PathComponent} / {play.PathComponent}"
                : SubPage?.PathComponent ?? SitePage.Title;
        }

        protected override void InflateUI() => _title = Q<Label>("title");
    }
}
