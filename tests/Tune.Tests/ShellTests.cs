using Pages.Lessons;
using UnityEngine.UIElements;
using Xunit;

namespace Tune.Tests;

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
