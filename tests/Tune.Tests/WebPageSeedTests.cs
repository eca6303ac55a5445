/*
 * Seeds the web pages through TuneLib.SeedAll and checks the stored pages, their sections and
 * links, which links are supported, re-seeding and the folder rules. The seed keeps its stubs in
 * the static TuneLib.WebPageSeed, read after each SeedAll, so the Seeds collection runs these
 * tests one at a time.
 */
using IZ.Core.Assets;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.WebPages;
using Xunit;

namespace Tune.Tests;

/// <summary>Seeding fills the shared seed library, so these run one at a time.</summary>
[CollectionDefinition("Seeds", DisableParallelization = true)]
public class SeedCollection { }

[Collection("Seeds")]
public class WebPageSeedTests
{
    [Fact]
    public async Task SeedsPagesFromTheAssetFolderAndFindsTheirLinks()
    {
        using var app = new ZApp();
        await Lib.TuneLib.SeedAll(app);

        // Fetch loads each page's sections with it, which the help assertions read.
        var pages = await app.QueryFor<WebPageContent>().Fetch(p => p.Sections).LoadDataModelsAsync();
        var help = pages.Single(p => p.Id == "help");
        Assert.Equal("Help", help.Title);
        Assert.Equal(["Getting started", "Practice"], help.Sections.OrderBy(s => s.Order).Select(s => s.Heading));
        // The news page is stored but has no publish date, so the sitemap leaves it out.
        Assert.Null(pages.Single(p => p.Id == "news").PublishedAt);
        Assert.Contains(pages, p => p.Id == "lessons/first-notes/middle-c");

        var about = TuneLib.WebPageSeed.Stubs.Single(s => s.ItemId == "about");
        // Links come back as written in the markdown, relative ones unchanged and site links with
        // their leading slash.
        Assert.Equal(["/lessons/first-notes", "exercises/scales", "/help", "https://github.com/xoofx/markdig"], about.Sections[0].GetMarkdownLinks());
    }

    [Theory]
    [InlineData("/contact", true)]
    [InlineData("/lessons/first-notes", true)]
    [InlineData("news", false)]
    [InlineData("/nowhere", false)]
    public async Task LinksLeadToARouteOrAPublishedPage(string link, bool supported)
    {
        using var app = new ZApp();
        await Lib.TuneLib.SeedAll(app);
        // A link is supported when it leads to a route or a published page; "news" exists but is
        // unpublished, and "/nowhere" matches neither.
        Assert.Equal(supported, TuneLib.WebPageSeed.Seed.IsLinkSupported(link));
    }

    [Fact]
    public async Task SeedingAgainUpdatesThePagesInPlace()
    {
        using var app = new ZApp();
        await Lib.TuneLib.SeedAll(app);
        // Seeding again must keep the same count and the same "help" object, so pages are updated
        // in place, not added twice.
        var count = app.Data.All<WebPageContent>().Count;
        var help = app.Data.All<WebPageContent>().Single(p => p.Id == "help");

        await Lib.TuneLib.SeedAll(app);
        Assert.Equal(count, app.Data.All<WebPageContent>().Count);
        Assert.Same(help, app.Data.All<WebPageContent>().Single(p => p.Id == "help"));
    }

    [Fact]
    public async Task PageFoldersAreReadInTheOrderOfTheirNames()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        string[] names = ["e", "b", "d", "a", "c", "f"];
        // Folders are created out of name order; the seed is expected to list their stubs sorted
        // by name.
        foreach (var name in names) Directory.CreateDirectory(Path.Combine(dir, "web_pages", name));
        // Pointing the asset folder at a temp directory means only these empty folders are seeded.
        using var app = new ZApp(new ZAppSettings { Storage = new ApplicationStorage { Assets = new BaseAssetProvider { AssetDirectory = dir } } });

        await Lib.TuneLib.SeedAll(app);
        Assert.Equal(names.Order(), TuneLib.WebPageSeed.Stubs.Select(s => s.ItemId));
    }

    [Fact]
    public async Task ASectionOver3000CharactersIsRefused()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var page = Directory.CreateDirectory(Path.Combine(dir, "web_pages", "long")).FullName;
        // 3001 characters, one over the limit, must make SeedAll throw FileLoadException.
        File.WriteAllText(Path.Combine(page, "0000-wall.md"), new string('x', 3001));
        using var app = new ZApp(new ZAppSettings { Storage = new ApplicationStorage { Assets = new BaseAssetProvider { AssetDirectory = dir } } });

        await Assert.ThrowsAsync<FileLoadException>(() => Lib.TuneLib.SeedAll(app));
    }
}
