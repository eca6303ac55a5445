using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using UnityEngine.UIElements;

namespace Pages.Contact
{
    /// <summary>
    /// Offers to contact the makers, which opens the site's contact form with the app's logs.
    /// </summary>
    public class ContactScreen : TuneScreen
    {
        public override TuneSitePage Page => Tune.Sitemap.GetPage<ContactPage>();

        protected override void InflateUI() => AddButtonCallback(Q<Button>("contactBtn"), Tune.AppFlow.Contact);
    }
}
