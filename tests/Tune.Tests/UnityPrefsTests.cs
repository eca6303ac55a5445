/*
 * Checks that TuneUnityPrefs keeps the link to restore: a new TuneUnityPrefs over the same client
 * reads back what an earlier one saved. Sign-in pages and unknown paths are refused with null and
 * leave the earlier link in place.
 */
using Lib.Users;
using Xunit;

namespace Tune.Tests;

public class UnityPrefsTests
{
    private static TestClient NewClient() => TestClient.Create(Path.Combine(Path.GetTempPath(), "tune-tests", Guid.NewGuid().ToString()));

    [Fact]
    public void TheRestoreLinkIsKeptInThePageStorage()
    {
        var client = NewClient();

        Assert.Equal("lessons/browse", new TuneUnityPrefs(client).SaveRestoreLink("lessons/browse")?.ToDeepLinkUrl());

        Assert.Equal("lessons/browse", new TuneUnityPrefs(client).RestoreLink?.ToDeepLinkUrl());
    }

    [Theory]
    [InlineData("auth/login")]
    [InlineData("no-such-page/at-all")]
    public void SignInPagesAndUnknownPathsAreNotRestored(string path)
    {
        var client = NewClient();
        var prefs = new TuneUnityPrefs(client);
        prefs.SaveRestoreLink("about");

        Assert.Null(prefs.SaveRestoreLink(path));
        Assert.Equal("about", new TuneUnityPrefs(client).RestoreLink?.ToDeepLinkUrl());
    }
}
