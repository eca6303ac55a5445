// Stand-in for the maker's IZ framework (IZ.Core.ZEnv), which can't be had: the process-wide
// environment: its global logger and clock.
using Serilog;

namespace IZ.Core;

public static class ZEnv
{
    public static ILogger Log => Serilog.Log.Logger;

    public static DateTime Now => DateTime.UtcNow;
}

public enum ZEnvironment { Development, Staging, Production }

/// <summary>What kind of program the app is built as.</summary>
public enum ZTarget { Server, PublicApp }
