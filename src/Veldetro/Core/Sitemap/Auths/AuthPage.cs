using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Auths
{
    /// <summary>
    /// Sign-in section: login, signup, subscribe and email confirmation.
    /// </summary>
    public class AuthPage : TuneSitePage<AuthSubPage>
    {
        public AuthPage(IZContext context) : base(context, TuneSiteCategory.Auth, "Sign In")
        {
            AddSubPage(new LoginAuthPage(this), new SignupAuthPage(this), new SubscribeAuthPage(this), new ConfirmEmailAuthPage(this));
        }
    }
}
