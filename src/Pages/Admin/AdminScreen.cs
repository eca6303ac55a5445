/*
 * Shows the synthesizer tester list and reloads it from the server each time the screen shows.
 * InflateUI creates the list controller that the load writes into, so it has to have run before
 * OnBecameVisible.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Admin;
using Veldetro.Core.Synths;
using UnityEngine.UIElements;

namespace Pages.Admin
{
    /// <summary>
    /// Admin tools: the synthesizer tester, filled from the server each time the screen shows.
    /// </summary>
    public class AdminScreen : TuneScreen
    {
        private SynthTesterListController _synths;

        public override TuneSitePage Page => Tune.Sitemap.GetPage<AdminPage>();

        protected override void InflateUI() =>
            _synths = AddController(new SynthTesterListController(Context, Q<ListView>("synths"), null));

        public override void OnBecameVisible()
        {
            base.OnBecameVisible();
            // The load is not awaited, so the screen shows before the list fills.
            LoadSynths().Forget();
        }

        private async UniTask LoadSynths() =>
            _synths.Items = await Context.BeginRequest<SynthQuery>().GetSynths().Execute();
    }
}
