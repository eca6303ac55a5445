using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Auths;

namespace Pages.Auth
{
    /// <summary>
    /// Sign in: the login and signup forms, and the subscribe and confirm-email notes, one shown at a
    /// time by sub-page; with none chosen it shows the login form.
    /// </summary>
    public class AuthScreen : TuneScreen<AuthSubPage>
    {
        public override TuneSitePage<AuthSubPage> SitePage => Tune.Sitemap.GetPage<AuthPage>();

        protected override void InflateUI()
        {
            AddSubPage(AddController(new LoginController(this, Q("login"))));
            AddSubPage(AddController(new SignupController(this, Q("signup"))));
            AddSubPage(AddController(new AuthNoteController<SubscribeAuthPage>(this, Q("subscribe"))));
            AddSubPage(AddController(new AuthNoteController<ConfirmEmailAuthPage>(this, Q("confirmEmail"))));
        }

        public override void OnBecameVisible()
        {
            if (SubPage == null) OpenSubPage<LoginAuthPage>();
            base.OnBecameVisible();
        }
    }
}
