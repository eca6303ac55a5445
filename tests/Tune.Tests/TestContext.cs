using IZ.Core.Contexts;
using Serilog;
namespace Tune.Tests;
public class TestContext : IZContext
{
    public ILogger Log { get; } = new LoggerConfiguration().CreateLogger();
    public ZApp App { get; } = new();
}
