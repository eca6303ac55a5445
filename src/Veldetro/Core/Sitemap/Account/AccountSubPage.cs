/*
 * Declares the base class for account sub-pages and one subclass for each settings area.
 */
namespace Veldetro.Core.Sitemap.Account
{
    /// <summary>
    /// Account sub-pages drop only "Page" from their type names, so MyAccountPage is "my-account".
    /// </summary>
    public abstract class AccountSubPage : TuneSubPage
    {
        /// <summary>
        /// Only "Page" is dropped, so "Account" stays in every path part; for example,
        /// SpeakersAccountPage gives "speakers-account".
        /// </summary>
        protected override string SubPageSuffix => @"Page";

        /// <summary>
        /// The constructor is protected, so a sub-page is only built through a subclass, from the
        /// AccountPage that owns it.
        /// </summary>
        protected AccountSubPage(AccountPage sitePage) : base(sitePage)
        {
        }
    }

    public class MyAccountPage : AccountSubPage
    {
        public MyAccountPage(AccountPage sitePage) : base(sitePage) { }
    }

    public class MicrophonesAccountPage : AccountSubPage
    {
        public MicrophonesAccountPage(AccountPage sitePage) : base(sitePage) { }
    }

    public class InstrumentsAccountPage : AccountSubPage
    {
        public InstrumentsAccountPage(AccountPage sitePage) : base(sitePage) { }
    }

    public class SpeakersAccountPage : AccountSubPage
    {
        public SpeakersAccountPage(AccountPage sitePage) : base(sitePage) { }
    }

    public class VideoAccountPage : AccountSubPage
    {
        public VideoAccountPage(AccountPage sitePage) : base(sitePage) { }
    }
}
