// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: the context
// every part of the program is handed, with its logger and the app it runs in.
using Serilog;

namespace IZ.Core.Contexts;

public interface IHaveLogger
{
    ILogger Log { get; }
}

public interface IZContext : IHaveLogger
{
    ZApp App { get; }
}

/// <summary>The running app: for now its storage folders.</summary>
public class ZApp
{
    public ZStorage Storage { get; } = new();
}

public class ZStorage
{
    public string TmpDir { get; set; } = Path.Combine(Path.GetTempPath(), "tune");
    public ZAssets Assets { get; } = new();
}

public class ZAssets
{
    public string AssetDirectory { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");
}

/// <summary>Logic that belongs to a context and logs through it.</summary>
public abstract class LogicBase : IHaveLogger, IDisposable
{
    public IZContext Context { get; protected set; }
    public virtual ILogger Log => Context?.Log ?? ZEnv.Log;

    protected LogicBase(IZContext context) { Context = context; }

    public virtual void Dispose() { }
}

/// <summary>Logging calls that take the logger first, so a null logger falls back to the global one.</summary>
public static class ZContexts
{
    public static void Debug(ILogger log, string template, params object[] args) => (log ?? ZEnv.Log).Debug(template, args);
    public static void Information(ILogger log, string template, params object[] args) => (log ?? ZEnv.Log).Information(template, args);
    public static void Warning(ILogger log, string template, params object[] args) => (log ?? ZEnv.Log).Warning(template, args);
    public static void Warning(ILogger log, Exception ex, string template, params object[] args) => (log ?? ZEnv.Log).Warning(ex, template, args);
    public static void Error(ILogger log, string template, params object[] args) => (log ?? ZEnv.Log).Error(template, args);
    public static void Error(ILogger log, Exception ex, string template, params object[] args) => (log ?? ZEnv.Log).Error(ex, template, args);
}
