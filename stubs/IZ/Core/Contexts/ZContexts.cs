// Stand-in for the maker's IZ framework (IZ.Core.Contexts), which can't be had: the calls made on a
// context: logging (logger first, so a null logger falls back to the global one), services and
// requests.
using IZ.Core.Api;
using Microsoft.Extensions.DependencyInjection;
using Serilog;

namespace IZ.Core.Contexts;

public static partial class ZContexts
{
    public static void Verbose(ILogger log, string template, params object[] args) => (log ?? ZEnv.Log).Verbose(template, args);
    public static void Debug(ILogger log, string template, params object[] args) => (log ?? ZEnv.Log).Debug(template, args);
    public static void Information(ILogger log, string template, params object[] args) => (log ?? ZEnv.Log).Information(template, args);
    public static void Warning(ILogger log, string template, params object[] args) => (log ?? ZEnv.Log).Warning(template, args);
    public static void Warning(ILogger log, Exception ex, string template, params object[] args) => (log ?? ZEnv.Log).Warning(ex, template, args);
    public static void Error(ILogger log, string template, params object[] args) => (log ?? ZEnv.Log).Error(template, args);
    public static void Error(ILogger log, Exception ex, string template, params object[] args) => (log ?? ZEnv.Log).Error(ex, template, args);

    public static T GetRequiredService<T>(this IZContext context) => context.Services.GetRequiredService<T>();
    public static T GetService<T>(this IZContext context) => context.Services.GetService<T>();

    /// <summary>Starts a request to the app's server: the resolver is built on a request context
    /// that acts as the caller, and its operations run in-process when executed.</summary>
    public static T BeginRequest<T>(this IZContext context) where T : ZResolverBase =>
        (T)Activator.CreateInstance(typeof(T), new ZRequestContext(context));
}
