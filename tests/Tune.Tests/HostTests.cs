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

    /// <summary>Runs the host in a fresh load context on the input, as a user of the company's app (its data folder
    /// is kept for the next run); returns each command's screen.</summary>
    private static Dictionary<string, string> Run(string company, string input)
    {
        var fresh = new Fresh();
        fresh.LoadFromAssemblyName(new AssemblyName("Stubs")).GetType("UnityEngine.Application")!.GetProperty("companyName")!.SetValue(null, company);
        var run = fresh.LoadFromAssemblyName(new AssemblyName("Host")).GetType("TuneHost.Session")!.GetMethod("Run")!;
        var output = new StringWriter();
        Exception error = null;
        var thread = new Thread(() =>
        {
            try { run.Invoke(null, [new StringReader(input), output, false]); }
            catch (Exception e) { error = e.InnerException ?? e; }
        });
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "the session never ended");
        Assert.Null(error);
        return output.ToString().Split("> ").Skip(1).GroupBy(s => s[..s.IndexOf('\n')]).ToDictionary(g => g.Key, g => g.Last()[g.Key.Length..]);
    }

    private static string DataFolder(string company) =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", company);

    [Fact]
    public void ASessionRunsFromTheHomeScreenToQuit()
    {
        var company = "tune-host-test-" + Guid.NewGuid();
        const string input = "link /lessons/browse\nclick hamburgerBtn\nclick Sign In\nclick signupBtn\ntype username ada\n" +
                             "type email ada@example.com\ntype password secret123\nclick submit\nquit\nshow\n";
        var screens = Run(company, input);
        Directory.Delete(DataFolder(company), true);

        Assert.Contains("#Home-container", screens["start"]);
        Assert.Contains("#browseLessons", screens["link /lessons/browse"]);
        Assert.Contains("Button #selectBtn \"First Notes\"", screens["link /lessons/browse"]);
        Assert.Contains("#sideMenu", screens["click hamburgerBtn"]);
        Assert.Contains("TextField #email Email=\"ada@example.com\"", screens["type email ada@example.com"]);
        Assert.Contains("Label #welcomeLbl \"Welcome, ada\"", screens["click submit"]);
        Assert.Contains("Button #userBtn \"My Account\"", screens["click submit"]);
        Assert.Equal("quit", screens.Keys.Last());
    }

    /// <summary>A user signed up in one run is still signed in the next; with TUNE_ADMIN naming them, they open the
    /// synth tester from the side menu and promote a synth, which the store keeps for the run after.</summary>
    [Fact]
    public void TheStoreAndTheSessionOutlastARestartAndTheAdminSettingGivesTheAdminRole()
    {
        var company = "tune-host-test-" + Guid.NewGuid();
        Run(company, "link /auth/signup\ntype username ann\ntype email ann@example.com\ntype password secret123\nclick submit\nquit\n");
        Environment.SetEnvironmentVariable("TUNE_ADMIN", "ann");
        Dictionary<string, string> admin;
        try { admin = Run(company, "show\nclick hamburgerBtn\nclick Admin\nclick promote\nquit\n"); }
        finally { Environment.SetEnvironmentVariable("TUNE_ADMIN", null); }
        var again = Run(company, "link /admin\nquit\n");
        var store = File.ReadAllText(Directory.GetFiles(DataFolder(company), "store.json", SearchOption.AllDirectories).Single());
        Directory.Delete(DataFolder(company), true);

        Assert.Contains("Button #userBtn \"My Account\"", admin["show"]);
        Assert.Contains("Label #label \"Admin\"", admin["click hamburgerBtn"]);
        Assert.Contains("Label #itemId \"grand-piano\"", admin["click promote"]);
        Assert.Contains("Label #itemId \"grand-piano\"", again["link /admin"]);
        Assert.Contains("\"PublicOrder\":1", store);
    }
}
