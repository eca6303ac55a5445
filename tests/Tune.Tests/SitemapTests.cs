/*
 * Seeds every store into a fresh client and checks that the sitemap lists exactly the published
 * pages by canonical path, so the unpublished news page stays out. Sorting the paths keeps the
 * check free of the order GetSitemapPages returns.
 */
using Xunit;

namespace Tune.Tests;

[Collection("Seeds")]
public class SitemapTests
{
    [Fact]
    public async Task ListsThePublishedWebPages()
    {
        var client = TestClient.Create(Path.Combine(Path.GetTempPath(), "tune-tests", Guid.NewGuid().ToString()));
        await Lib.TuneLib.SeedAll(client.App);

        var pages = await client.Sitemap.GetSitemapPages(client);

        Assert.Equal(["about", "help", "lessons", "lessons/first-chords", "lessons/first-chords/c-major-chord", "lessons/first-chords/g-major-chord",
            "lessons/first-notes", "lessons/first-notes/c-major-scale", "lessons/first-notes/middle-c",
            "lessons/first-scales", "lessons/first-scales/f-sharp", "lessons/first-scales/g-major-scale", "lessons/first-scales/thumb-under"], pages.Select(p => p.CanonicalPath).Order());
    }
}
