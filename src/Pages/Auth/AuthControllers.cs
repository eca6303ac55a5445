/*
 * Auth sub-page controllers for sign-in. AuthNoteController wires the optional buttons that switch
 * the auth screen to its login or signup sub-page. LoginController and SignupController derive
 * from it, so their views can carry the same links. Each form looks up its text fields by name and
 * hands them to an ApiFormController. SubmitForm reads the fields and awaits the matching Tune
 * call.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Auth.Args;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Sitemap.Auths;
using UnityEngine.UIElements;

namespace Pages.Auth
{
    /// <summary>
    /// A sub-page of the auth screen with only text and links to the other sub-pages.
    /// </summary>
    public class AuthNoteController<T> : TuneScreenSubPageController<T> where T : AuthSubPage
    {
        public AuthNoteController(AuthScreen screen, VisualElement root) : base(screen, root)
        {
            // Each button is wired only if the view has one with that name, so a note without one
            // of the links still builds.
            if (Root.Q<Button>("toLoginBtn") is { } login) AddButtonCallback(login, () => OpenSubPage(screen.SitePage.GetSubPage<LoginAuthPage>()));
            if (Root.Q<Button>("toSignupBtn") is { } signup) AddButtonCallback(signup, () => OpenSubPage(screen.SitePage.GetSubPage<SignupAuthPage>()));
        }
    }

    /// <summary>
    /// Logs in with a username (or email) and password; a refusal shows as an error toast.
    /// </summary>
    public class LoginController : AuthNoteController<LoginAuthPage>
    {
        private readonly TextField _username;
        private readonly TextField _password;

        public LoginController(AuthScreen screen, VisualElement root) : base(screen, root)
        {
            _username = Q<TextField>("username");
            _password = Q<TextField>("password");
            AddApiForm(new ApiFormController(this, _username, _password));
        }

        public override async UniTask<bool> SubmitForm(ApiFormController apiForm)
        {
            // The values are read at submit time, not in the constructor, so whatever was typed
            // last is sent.
            await Tune.Login(new LoginArgs { Username = _username.value, Password = _password.value });
            // True is returned only after Tune.Login finishes; if it throws, this line is never
            // reached.
            return true;
        }
    }

    /// <summary>
    /// Makes an account from a username, email and password.
    /// </summary>
    public class SignupController : AuthNoteController<SignupAuthPage>
    {
        private readonly TextField _username;
        private readonly TextField _email;
        private readonly TextField _password;

        public SignupController(AuthScreen screen, VisualElement root) : base(screen, root)
        {
            _username = Q<TextField>("username");
            _email = Q<TextField>("email");
            _password = Q<TextField>("password");
            // The email field is passed in alongside the username and password, in that order,
            // just as the login form passes its two fields.
            AddApiForm(new ApiFormController(this, _username, _email, _password));
        }

        public override async UniTask<bool> SubmitForm(ApiFormController apiForm)
        {
            // Fields are read as they stand at submit; none are trimmed or checked here before the
            // request goes out.
            await Tune.Signup(new SignUpArgs { Username = _username.value, Email = _email.value, Password = _password.value });
            return true;
        }
    }
}
