/*
 * Declares a shared base for sign-in sub-pages and one empty subclass for each page; only the type
 * name sets the subclasses apart.
 */
namespace Veldetro.Core.Sitemap.Auths
{
    /// <summary>
    /// Auth sub-pages drop "AuthPage" from their type names to form path components.
    /// </summary>
    public abstract class AuthSubPage : TuneSubPage
    {
        /// <summary>
        /// Dropping "AuthPage" leaves Login, Signup, Subscribe and ConfirmEmail as the parts of the
        /// names that differ.
        /// </summary>
        protected override string SubPageSuffix => @"AuthPage";

        /// <summary>
        /// The base keeps the owning AuthPage.
        /// </summary>
        protected AuthSubPage(AuthPage sitePage) : base(sitePage)
        {
        }
    }

    public class LoginAuthPage : AuthSubPage
    {
        public LoginAuthPage(AuthPage sitePage) : base(sitePage) { }
    }

    public class SignupAuthPage : AuthSubPage
    {
        public SignupAuthPage(AuthPage sitePage) : base(sitePage) { }
    }

    public class SubscribeAuthPage : AuthSubPage
    {
        public SubscribeAuthPage(AuthPage sitePage) : base(sitePage) { }
    }

    public class ConfirmEmailAuthPage : AuthSubPage
    {
        public ConfirmEmailAuthPage(AuthPage sitePage) : base(sitePage) { }
    }
}
