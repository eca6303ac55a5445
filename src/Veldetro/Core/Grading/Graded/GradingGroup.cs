namespace Veldetro.Core.Grading.Graded;

/// <summary>What a grade, a hint or a drill-down is about.</summary>
[Flags]
public enum GradingGroup
{
    None = 0,
    Notes = 1 << 0,
    Timing = 1 << 1,
    WarmUp = 1 << 2,
}

public static class GradingGroups
{
    public static List<string> GetGroupNames(GradingGroup group) =>
        Enum.GetValues<GradingGroup>().Where(g => g != GradingGroup.None && group.HasFlag(g)).Select(g => g.ToString()).ToList();
}
