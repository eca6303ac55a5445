/*
 * Tests TuneDeepLink.FromPath and the links that pages make. It checks which page, sub-page and
 * site category a path leads to, and how a "#play-" or "#watch-" hash with an optional trailing
 * "!" is read and written back. It also checks which inputs give no link at all.
 */
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Home;
using Veldetro.Core.Sitemap.Lessons;
using Veldetro.Core.Sitemap.SheetMusic;
using Xunit;

namespace Tune.Tests;

public class DeepLinkTests
{
    /// <summary>
    /// Each test gets a client on its own new temporary folder, because xUnit makes a fresh
    /// instance of the class for each test.
    /// </summary>
    private readonly TestClient _client = TestClient.Create(Path.Combine(Path.GetTempPath(), "tune-tests", Guid.NewGuid().ToString()));

    [Theory]
    [InlineData("", typeof(HomePage), TuneSiteCategory.Home, null)]
    [InlineData("/sheet-music", typeof(SheetMusicPage), TuneSiteCategory.SheetMusic, null)]
    [InlineData("lessons/browse", typeof(LessonsPage), TuneSiteCategory.Lessons, typeof(BrowseLessonsPage))]
    [InlineData("jam/join/ABCD", typeof(Veldetro.Core.Sitemap.Jams.JamPage), TuneSiteCategory.Jam, null)]
    [InlineData("no/such/page", null, TuneSiteCategory.Unknown, null)]
    public void FromPath_FindsThePageAndSubPage(string path, Type pageType, TuneSiteCategory category, Type subPageType)
    {
        var link = TuneDeepLink.FromPath(_client, path);

        Assert.Equal(pageType, link.Page?.GetType());
        Assert.Equal(category, link.Category);
        // The sub-page comes from passing the page the link's parts after the first; only
        // "lessons/browse" expects one, BrowseLessonsPage.
        Assert.Equal(subPageType, link.Page?.GetContent(link.Parts.Skip(1).ToArray())?.GetType());
        Assert.Null(link.PlayableId);
        Assert.False(link.ShouldLaunch);
    }

    [Theory]
    [InlineData("lessons/browse#play-c-major!", "c-major", null, true)]
    [InlineData("lessons/browse#play-c-major", "c-major", null, false)]
    [InlineData("lessons/browse#watch-intro!", null, "intro", true)]
    public void FromPath_ReadsThePlayOrWatchHash(string path, string playableId, string watchableId, bool launch)
    {
        var link = TuneDeepLink.FromPath(_client, path);

        Assert.Equal("lessons/browse", link.Path);
        Assert.IsType<LessonsPage>(link.Page);
        Assert.Equal((playableId, watchableId, launch), (link.PlayableId, link.WatchableId, link.ShouldLaunch));
        // Path leaves the hash out, yet ToDeepLinkUrl must give back the exact input, with the
        // hash and any "!" included.
        Assert.Equal(path, link.ToDeepLinkUrl());
    }

    /// <summary>
    /// A null path, an absolute URL and a path with a space all give null. Only an unmatched plain
    /// path gets a link with category Unknown.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("https://example.com/lessons")]
    [InlineData("lessons/some page")]
    public void FromPath_GivesNoLinkForWhatIsNoPath(string path)
    {
        Assert.Null(TuneDeepLink.FromPath(_client, path));
    }

    [Fact]
    public void PagesMakeLinksThatLeadBackToThem()
    {
        var account = _client.Sitemap.GetPage<AccountPage>();
        var link = account.GetSubPage<MyAccountPage>().GetTuneDeepLink();

        Assert.Equal("account/my-account", link.Path);
        Assert.Same(account, link.Page);
        Assert.Equal("jam", _client.Sitemap.GetPage<Veldetro.Core.Sitemap.Jams.JamPage>().GetTuneDeepLink().Path);
    }
}
