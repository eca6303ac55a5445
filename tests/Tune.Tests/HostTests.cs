using System.Diagnostics;
using Xunit;

namespace Tune.Tests;

/// <summary>The start as a new user runs it: the host program in its own process, fed commands on
/// standard input.</summary>
public class HostTests
{
    [Fact]
    public async Task TheAppStartsOnHomeFollowsALinkToTheLessonsAndQuits()
    {
        var output = await RunHost("link /lessons/browse\nclick hamburgerBtn\nquit\n");

        var start = Section(output, "> start");
        Assert.True(start.Contains("#Home-container"), output);
        var lessons = Section(output, "> link /lessons/browse");
        Assert.Contains("\"First Notes\"", lessons);
        Assert.Contains("\"First Chords\"", lessons);
        Assert.Contains("#sideMenu", Section(output, "> click hamburgerBtn"));
        Assert.EndsWith("> quit", output.TrimEnd());
    }

    private static string Section(string output, string command)
    {
        var at = output.IndexOf(command + "\n", StringComparison.Ordinal);
        Assert.True(at >= 0, $"no '{command}' in:\n{output}");
        var end = output.IndexOf("\n> ", at + command.Length, StringComparison.Ordinal);
        return end < 0 ? output[at..] : output[at..end];
    }

    private static async Task<string> RunHost(string commands)
    {
        var hostDir = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "host", "bin",
            new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name, "net10.0"));
        var start = new ProcessStartInfo("dotnet", Path.Combine(hostDir, "Host.dll"))
        {
            WorkingDirectory = hostDir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            // a new user: no preferences from an earlier run (they keep the last page open)
            Environment = { ["HOME"] = Directory.CreateTempSubdirectory("tune-host-").FullName },
        };
        using var process = Process.Start(start)!;
        var stdout = process.StandardOutput.ReadToEndAsync();
        var stderr = process.StandardError.ReadToEndAsync();
        await process.StandardInput.WriteAsync(commands);
        process.StandardInput.Close();
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(120));
        await process.WaitForExitAsync(timeout.Token);
        await stderr;
        return (await stdout).Replace("\r\n", "\n");
    }
}
