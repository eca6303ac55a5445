// Stand-in for the maker's IZ framework (IZ.Core.Data), which can't be had: how closely a query's
// results are tracked. The in-memory store hands out the stored models themselves, so every query
// is fully tracked.
namespace IZ.Core.Data;

public enum DataModelTracking
{
    None,
    Full,
}
