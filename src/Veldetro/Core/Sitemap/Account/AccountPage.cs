/*
 * Declares the account section page and attaches one sub-page per settings area.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Account
{
    /// <summary>
    /// The user's account and device settings.
    /// </summary>
    public class AccountPage : TuneSitePage<AccountSubPage>
    {
        public AccountPage(IZContext context) : base(context, TuneSiteCategory.Account, "Account")
        {
            // Each sub-page gets this page as its parent, and they are added in this order.
            AddSubPage(new MyAccountPage(this), new MicrophonesAccountPage(this), new InstrumentsAccountPage(this),
                new SpeakersAccountPage(this), new VideoAccountPage(this));
        }
    }
}
