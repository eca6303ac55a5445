/*
 * Routes jam deep links to the session controller. After the base handling, the link's second and
 * third path parts become the verb and the session code; for example, "jam/join/CODE" gives "join"
 * and "CODE".
 */
using System.Linq;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Jams;

namespace Pages.Jams
{
    /// <summary>
    /// Jam sessions: "jam/host" starts one, "jam/join/CODE" joins one.
    /// </summary>
    public class JamScreen : TuneScreen
    {
        private JamSessionController _jam;

        public override TuneSitePage Page => Tune.Sitemap.GetPage<JamPage>();
        public override bool RequiresInstruments => true;

        public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            await base.HandleDeepLink(link, isWebNav);
            // ElementAtOrDefault gives null for a missing part, so "jam/host" passes a null code.
            await Open(link.Parts.ElementAtOrDefault(1), link.Parts.ElementAtOrDefault(2));
        }

        public UniTask Open(string verb, string code) => _jam.Open(verb, code);

        protected override void InflateUI() => _jam = AddController(new JamSessionController(Context, Q("jam")));
    }
}
