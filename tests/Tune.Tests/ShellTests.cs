using IZ.Core.Auth;
using IZ.Core.Data;
using Pages;
using Pages.Auth;
using IZ.Core.Contexts;
using Pages.Help;
using Pages.Lessons;
using UnityEngine.UIElements;
using Veldetro.Core.Users;
using Xunit;
using Xunit.Abstractions;

namespace Tune.Tests;

[Collection("Seeds")]
public class ShellTests(ITestOutputHelper output)
{
    private string Screen()
    {
        var text = UIHost.Render();
        output.WriteLine(text);
        return text;
    }

    [Fact]
    public void LessonBrowserListsTheSeededLessons()
    {
        ShellScene.Open<LessonsScreen>("lessons");
        ShellScene.RunUntil(() => UIHost.Find("First Chords") != null);
        var screen = Screen();
        Assert.Contains("Button #selectBtn \"First Notes\"", screen);
        Assert.Contains("Button #selectBtn \"First Chords\"", screen);
    }

    [Fact]
    public void WebPageScreenShowsASeededPage()
    {
        ShellScene.Open<HelpScreen>("help");
        ShellScene.RunUntil(() => UIHost.Find("Practice") != null);
        var screen = Screen();
        Assert.Contains("Label #title .page-title \"Help\"", screen);
        Assert.Contains("Label #heading .section-heading \"Getting started\"", screen);
        Assert.Contains("Plug in a MIDI keyboard", screen);
    }

    private static string MenuAfterOpening()
    {
        UIHost.Click("hamburgerBtn");
        ShellScene.RunUntil(() => UIHost.Find("Lessons") != null);
        var menu = UIHost.Render();
        UIHost.Click("hamburgerBtn");
        return menu;
    }

    [Fact]
    public void SideMenuShowsAdminItemsOnlyToAdmins()
    {
        var tune = ShellScene.Load();
        if (tune.IsLoggedIn()) tune.Logout();
        ShellScene.RunUntil(() => !tune.IsLoggedIn());
        Assert.DoesNotContain("\"Admin\"", MenuAfterOpening());

        ShellScene.Open<AuthScreen>("auth/signup");
        UIHost.Type("username", "root");
        UIHost.Type("email", "root@example.com");
        UIHost.Type("password", "secret");
        UIHost.Click("submit");
        ShellScene.RunUntil(() => tune.CurrentUser != null);
        Assert.DoesNotContain("\"Admin\"", MenuAfterOpening());

        var root = tune.App.QueryFor<TuneUser>().Filter(u => u.Username == "root").LoadDataModelAsync().GetAwaiter().GetResult();
        root.Role = ZUserRole.Admin;
        ShellScene.RunUntil(() => UIHost.Find("logoutBtn") != null);
        UIHost.Click("logoutBtn");
        ShellScene.RunUntil(() => tune.CurrentUser == null && UIHost.Find("Log in") != null);
        UIHost.Type("username", "root");
        UIHost.Type("password", "secret");
        UIHost.Click("submit");
        ShellScene.RunUntil(() => tune.CurrentUser?.Role == ZUserRole.Admin);
        var menu = MenuAfterOpening();
        output.WriteLine(menu);
        Assert.Contains("Label #label \"Admin\"", menu);
    }
}
