// Stand-in for the maker's IZ framework (IZ.Core.ZEnv), which can't be had: the process-wide
// environment, here its global logger.
using Serilog;

namespace IZ.Core;

public static class ZEnv
{
    public static ILogger Log => Serilog.Log.Logger;
}
