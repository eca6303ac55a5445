/*
 * Base for screens whose content is a web page; each deep link's path is loaded into a
 * WebPageController created when the UI is inflated.
 */
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Pages.WebPages;
using Veldetro.Core.Sitemap;
using UnityEngine.UIElements;

namespace Pages
{
    public abstract class WebPageScreen : TuneScreen
    {
        private WebPageController _webPageController;

        public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            await base.HandleDeepLink(link, isWebNav);

            // The load runs without being awaited, so HandleDeepLink returns before the page
            // content arrives.
            _webPageController.LoadWebPage(link.Path).Forget();
        }

        protected override void InflateUI() =>
            _webPageController = new WebPageController(this, Q<VisualElement>("web"));
    }
}
