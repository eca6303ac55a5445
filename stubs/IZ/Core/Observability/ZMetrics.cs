// Stand-in for the maker's IZ framework (IZ.Core.Observability), which can't be had: counters of
// what happened on the server ("group.verb"), kept in memory and written as log lines.
using System.Collections.Concurrent;

namespace IZ.Core.Observability;

public static class ZMetrics
{
    public const string PlaySessionGroup = "play_session";
    public const string VerbCreate = "create";
    public const string VerbOpen = "open";

    public static readonly ConcurrentDictionary<string, long> Counts = new();

    /// <summary>Adds to the named counter on behalf of the model.</summary>
    public static long IncrementMetric(object model, string name, int amount)
    {
        var total = Counts.AddOrUpdate(name, amount, (_, n) => n + amount);
        ZEnv.Log.Information("[METRIC] {name} +{amount} = {total} ({model})", name, amount, total, model);
        return total;
    }
}
