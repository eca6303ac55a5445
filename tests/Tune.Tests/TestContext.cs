using IZ.Core.Contexts;
using Serilog;

namespace Tune.Tests;

/// <summary>A context for tests: a plain Serilog logger and a fresh app.</summary>
public class TestContext : IZContext
{
    public ILogger Log { get; } = new LoggerConfiguration().CreateLogger();
    public ZApp App { get; } = new ZApp();
}
