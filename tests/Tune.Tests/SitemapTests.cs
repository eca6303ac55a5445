using IZ.Core.Contexts;
using Veldetro.Core.Lessons;
using Veldetro.Core.Sitemap.Lessons;
using Veldetro.Core.Sitemap.SheetMusic;
using Xunit;

namespace Tune.Tests;

[Collection("Seeds")]
public class SitemapTests
{
    [Fact]
    public async Task ListsThePagesWithLessonsAndSheetMusicUnderTheirParents()
    {
        var client = TestClient.Create(Path.Combine(Path.GetTempPath(), "tune-tests", Guid.NewGuid().ToString()));
        await Lib.TuneLib.SeedAll(client.App);
        var sitemap = client.Sitemap;
        sitemap.GetPage<LessonsPage>().AddLesson(await client.BeginRequest<LessonQuery>().GetLesson("first-notes").Execute());
        sitemap.GetPage<SheetMusicPage>().LoadSubPage("music-theory", "c-major-scale");

        var pages = await sitemap.GetSitemapPages(client);
        var paths = pages.Select(p => p.CanonicalPath).ToList();

        Assert.Equal(pages.Distinct(), pages);
        Assert.Equal(["home", "auth", "auth/login"], paths.Take(3));
        var lessons = paths.SkipWhile(p => p != "lessons").Take(5);
        Assert.Equal(["lessons", "lessons/browse", "lessons/first-notes", "lessons/first-notes/first-notes/middle-c", "lessons/first-notes/first-notes/c-major-scale"], lessons);
        var sheetMusic = paths.SkipWhile(p => p != "sheet-music").Take(3);
        Assert.Equal(["sheet-music", "sheet-music/music-theory", "sheet-music/music-theory/c-major-scale"], sheetMusic);
        Assert.Contains("help", paths.SkipWhile(p => p != "admin"));
        Assert.Contains("lessons/first-notes", paths.SkipWhile(p => p != "admin"));
    }
}
