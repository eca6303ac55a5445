/*
 * Exercises sign-up, log-out and log-in on a TestClient with its own data folder, checking the
 * current user, the identity and the page its recording navigator last opened. Each test first
 * signs up the same account, so later steps rely on it existing. A refusal comes back as a
 * GraphException whose single error names the reason in its extensions.
 */
using IZ.Client.Queries;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using Veldetro.Core;
using Veldetro.Core.Api;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Lessons;
using Xunit;

namespace Tune.Tests;

public class SignInTests
{
    /// <summary>
    /// A new GUID folder per call keeps each client's stored data and preferences apart, so one
    /// test's account never leaks into another.
    /// </summary>
    private static string NewDataDir() => Path.Combine(Path.GetTempPath(), "tune-tests", Guid.NewGuid().ToString());

    private static readonly SignUpArgs Ada = new() { Username = "ada", Email = "ada@example.com", Password = "engine" };

    /// <summary>
    /// Null when no page has been opened; the test navigator only records pages, so this reads back
    /// what the app would have shown.
    /// </summary>
    private static string OpenLink(TestClient client) => client.ClientNavigator.CurrentPage?.DeepLink.ToDeepLinkUrl();

    [Fact]
    public async Task SignsUpLogsOutAndLogsInAgain()
    {
        var client = TestClient.Create(NewDataDir());

        await client.Signup(Ada);
        Assert.Equal(("ada", ZUserRole.Unconfirmed), (client.CurrentUser.Username, client.CurrentUser.Role));
        Assert.Equal("account/my-account", OpenLink(client));

        await client.Logout();
        Assert.IsType<ZVisitorIdentity>(client.CurrentIdentity);
        Assert.Null(client.CurrentUser);
        Assert.Equal("auth/login", OpenLink(client));

        // AsTask turns the value Login returns into the Task that ThrowsAsync awaits.
        var refused = await Assert.ThrowsAsync<GraphException>(() => client.Login(new LoginArgs { Username = "ada", Password = "wrong" }).AsTask());
        Assert.Equal(nameof(TuneErrorReason.WrongPassword), refused.Errors.Single().Extensions.Reason);
        Assert.Null(client.CurrentUser);

        // The email is given in the username field and in other letter casing, and the test
        // expects it to reach the same account.
        await client.Login(new LoginArgs { Username = "ADA@example.com", Password = "engine" });
        Assert.Equal("ada", client.Me.UserData.Username);
        Assert.Same(client.Me.UserData, client.CurrentIdentity.GetTuneUser());
        Assert.Equal("account/my-account", OpenLink(client));
    }

    [Fact]
    public async Task RequireLoginSendsAVisitorToSignUpAndBackAfterLogin()
    {
        var client = TestClient.Create(NewDataDir());
        await client.Signup(Ada);
        await client.Logout();
        // Puts the logged-out visitor on a lesson page with an anchor, the link that should be
        // returned to after login.
        client.ClientNavigator.SetCurrentPage(TuneDeepLink.FromPath(client, "lessons/browse#play-c-major"), null);

        // Expected for a visitor: false, a toast carrying the message, a jump to sign-up, and the
        // current link saved as the return target.
        Assert.False(client.RequireLogin("Log in to keep your progress"));
        Assert.Equal(["Log in to keep your progress"], client.Toasts);
        Assert.Equal("auth/signup", OpenLink(client));
        Assert.Equal("lessons/browse#play-c-major", client.Preferences.AfterLoginReturnTo.ToDeepLinkUrl());

        // Login reopens the saved link and clears it, so the second RequireLogin passes as a
        // signed-in user.
        await client.Login(new LoginArgs { Username = "ada", Password = "engine" });
        Assert.Equal("lessons/browse#play-c-major", OpenLink(client));
        Assert.IsType<LessonsPage>(client.ClientNavigator.CurrentPage.Page);
        Assert.Null(client.Preferences.AfterLoginReturnTo);
        Assert.True(client.RequireLogin("Log in to keep your progress"));
    }

    [Theory]
    [InlineData("login", "grace", "engine", TuneErrorReason.WrongPassword)]
    [InlineData("signup", "lovelace", "ada@example.com", TuneErrorReason.UsernameTaken)]
    public async Task RefusalsLeaveTheVisitorSignedOut(string action, string name, string passwordOrEmail, TuneErrorReason reason)
    {
        var client = TestClient.Create(NewDataDir());
        await client.Signup(Ada);
        await client.Logout();

        // The signup row reuses the seeded email under a new name; the test expects UsernameTaken
        // for it.
        var refused = await Assert.ThrowsAsync<GraphException>(() => (action == "login"
            ? client.Login(new LoginArgs { Username = name, Password = passwordOrEmail })
            : client.Signup(new SignUpArgs { Username = name, Email = passwordOrEmail, Password = "x" })).AsTask());

        Assert.Equal(reason.ToString(), refused.Errors.Single().Extensions.Reason);
        Assert.Equal(TuneErrorReasons.GetWarning(reason, client).Item2, refused.Message);
        Assert.IsType<ZVisitorIdentity>(client.CurrentIdentity);
        // Only UsernameTaken is expected to offer a link, to the login page; for WrongPassword
        // GetDeepLink gives null.
        Assert.Equal(reason == TuneErrorReason.UsernameTaken ? "auth/login" : null, TuneErrorReasons.GetDeepLink(reason, client)?.Path);
    }
}
