using System.Reflection;
using System.Runtime.Loader;
using Xunit;

namespace Tune.Tests;

public class HostTests
{
    /// <summary>Loads the host and everything it uses afresh, so its engine, app and store are its own, apart from
    /// the scene other tests share (which `quit` would end).</summary>
    private class Fresh() : AssemblyLoadContext("host")
    {
        protected override Assembly Load(AssemblyName name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
        }
    }

    [Fact]
    public void ASessionRunsFromTheHomeScreenToQuit()
    {
        var fresh = new Fresh();
        var app = fresh.LoadFromAssemblyName(new AssemblyName("Stubs")).GetType("UnityEngine.Application")!;
        app.GetProperty("companyName")!.SetValue(null, "tune-host-test-" + Guid.NewGuid());
        var run = fresh.LoadFromAssemblyName(new AssemblyName("Host")).GetType("TuneHost.Session")!.GetMethod("Run")!;
        var output = new StringWriter();
        const string input = "link /lessons/browse\nclick hamburgerBtn\nclick Sign In\nclick signupBtn\ntype username ada\n" +
                             "type email ada@example.com\ntype password secret123\nclick submit\nquit\nshow\n";
        Exception error = null;
        var thread = new Thread(() =>
        {
            try { run.Invoke(null, [new StringReader(input), output, false]); }
            catch (Exception e) { error = e.InnerException ?? e; }
        });
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "the session never ended");
        Assert.Null(error);
        Directory.Delete(Path.GetDirectoryName((string)app.GetProperty("persistentDataPath")!.GetValue(null))!, true);

        var screens = output.ToString().Split("> ").Skip(1).ToDictionary(s => s[..s.IndexOf('\n')], s => s[s.IndexOf('\n')..]);
        Assert.Contains("#Home-container", screens["start"]);
        Assert.Contains("#browseLessons", screens["link /lessons/browse"]);
        Assert.Contains("Button #selectBtn \"First Notes\"", screens["link /lessons/browse"]);
        Assert.Contains("#sideMenu", screens["click hamburgerBtn"]);
        Assert.Contains("TextField #email Email=\"ada@example.com\"", screens["type email ada@example.com"]);
        Assert.Contains("Label #welcomeLbl \"Welcome, ada\"", screens["click submit"]);
        Assert.Contains("Button #userBtn \"My Account\"", screens["click submit"]);
        Assert.Equal("quit", screens.Keys.Last());
    }
}
