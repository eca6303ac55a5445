/*
 * Routes page navigation for the Unity client through the app flow. Page requests become deep
 * links, which AppFlow opens without awaiting. Setting the current page can save it as the restore
 * link, update the browser URL and send a page view. Web URLs open through the Blazor bridge.
 */
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using Pages;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;

namespace Lib
{
	public class TuneUnityNavigator : TuneClientNavigator
	{
		public readonly AppFlow AppFlow;

		public TuneUnityNavigator(IZContext context, TuneSitemap sitemap, AppFlow flow) : base(context, sitemap) 
		{
			AppFlow = flow;
		}

		public override void OpenDeepLink(TuneDeepLink deepLink)
		{
			AppFlow.OpenLink(deepLink).Forget();
		}

		public override void OpenPage(ISitePage content, params string[] paths)
		{
			var deepLink = content.GetDeepLink(paths) as TuneDeepLink;

			// A page whose deep link is null or not a TuneDeepLink is only logged, with the path
			// parts joined; "account" and "me" log as account/me.
			if(deepLink != null)
				OpenDeepLink(deepLink);
			else 
				ZContexts.Warning(Log, "[DL] no way to open {dl}", string.Join('/', paths));
		}

		public override void SetCurrentPage(TuneCurrentPage page, SetPageOptions opts)
		{
			CurrentPage = page;

			// The page is stored as current even without a sitemapped path, but such a page is not
			// saved as the restore link.
			if (page.DeepLink?.Page?.Path == null)
			{
				ZContexts.Warning(Log, "[DL] current page '{page}' has no sitemapped deep link");
			} else if (opts.Save)
			{
				TuneUnity.Singleton.Me.Prefs.SaveRestoreLink(page.Path);
			}

			// Optional
			if (opts.ChangeUrl)
			{
				// Not gated on the path check, so the URL changes to "/" plus Path even for a page
				// without a sitemapped link.
				BlazorBridge.ChangeUrl($"/{page.Path}");
			}

			if(opts.SendPageView)
			{
				page.SendPageView();
			}
		}

		protected override void OpenWebUrl(string url)
		{
			BlazorBridge.OpenUrl(url);
		}
	}

}
