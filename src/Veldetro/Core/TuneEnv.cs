namespace Veldetro.Core;

/// <summary>App-wide defaults.</summary>
public static class TuneEnv
{
    /// <summary>Quarter notes a minute when a score gives no tempo.</summary>
    public const ushort BpmDefault = 120;
}
