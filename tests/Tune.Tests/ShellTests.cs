using Pages.Lessons;
using UnityEngine.UIElements;
using Xunit;

namespace Tune.Tests;

// The page storage (BlazorBridge prefs) is process-wide, so tests that write or read it at start run one at a time.
[Collection("page storage")]
public class ShellTests
{
    [Fact]
    public void StartsOnTheHomeScreen()
    {
        var tune = ShellScene.Load();
        Assert.IsType<Pages.Home.HomeScreen>(tune.AppFlow.Screens.CurrentScreen);
        Console.WriteLine(UIHost.Render());
    }
}
