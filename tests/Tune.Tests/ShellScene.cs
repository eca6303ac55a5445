using Lib;
using Lib.Behaviours;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tune.Tests;

/// <summary>The app's one scene as the host builds it (TuneHost.MainScene). The app is a process-wide singleton,
/// so tests share one scene.</summary>
public static class ShellScene
{
    private static readonly object Lock = new();
    private static bool _loaded;

    /// <summary>Loads the scene once, fills the store from the seeds and runs frames until the start page is open.
    /// The calling test's thread then belongs to the player loop, so what it starts continues there.</summary>
    public static TuneUnity Load()
    {
        lock (Lock)
        {
            SynchronizationContext.SetSynchronizationContext(PlayerLoop.Context);
            if (!_loaded)
            {
                Application.companyName = "tune-tests-" + Guid.NewGuid();
                var data = Path.GetDirectoryName(Application.persistentDataPath);
                AppDomain.CurrentDomain.ProcessExit += (_, _) => Directory.Delete(data, true);
                var log = Serilog.Log.Logger;
                TuneHost.MainScene.Load();
                RunUntil(() => TuneUnity.Singleton.AppFlow.Screens?.CurrentScreen != null);
                // The app sets the process-wide logger (debug, to the console and a file), which every other test's
                // app would then write to.
                Serilog.Log.Logger = log;
                _loaded = true;
            }
            return TuneUnity.Singleton;
        }
    }

    public static void RunUntil(Func<bool> done, int maxFrames = 600)
    {
        // Background work (file reads, the MIDI loop) finishes in wall-clock time, so frames keep
        // coming for a while after maxFrames.
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (var i = 0; !done() && (i < maxFrames || clock.Elapsed.TotalSeconds < 20); i++)
        {
            PlayerLoop.RunFrame();
            if (i >= maxFrames) Thread.Sleep(5);
        }
        Assert.True(done(), $"the scene never got there: {TuneUnity.Singleton?.AppFlow.Screens?.CurrentScreen} at {TuneUnity.Singleton?.Navigator.CurrentPage?.Path}\n{UIHost.Render()}");
    }

    public static T Screen<T>() where T : TuneScreen => TuneUnity.Singleton.AppFlow.Screens.Screens.OfType<T>().Single();

    /// <summary>Opens the link as a click in the app would, and runs frames until its screen is current.</summary>
    public static T Open<T>(string path) where T : TuneScreen
    {
        var tune = Load();
        tune.Navigator.OpenDeepLink(Veldetro.Core.Sitemap.TuneDeepLink.FromPath(tune, path));
        RunUntil(() => tune.AppFlow.Screens.CurrentScreen is T && tune.Navigator.CurrentPage?.Path == path);
        return (T)tune.AppFlow.Screens.CurrentScreen;
    }
}
