namespace Veldetro.Core.Songs.Scores.Notations;

/// <summary>A barline: the first line's style, a flag for a second line, and repeat dots.</summary>
[Flags]
public enum MeasureBarStyle
{
    None = 0,
    Light = 1 << 0,
    Heavy = 1 << 1,
    Dashed = 1 << 2,
    Dotted = 1 << 3,
    Short = 1 << 4,
    Tick = 1 << 5,
    LightSecond = 1 << 6,
    HeavySecond = 1 << 7,
    Repeat = 1 << 8,
    LightLight = Light | LightSecond
}

public static class MeasureBarStyles
{
    /// <summary>A double barline or a repeat closes a section.</summary>
    public static bool IsSegmentBreak(this MeasureBarStyle style) =>
        (style & (MeasureBarStyle.LightSecond | MeasureBarStyle.HeavySecond | MeasureBarStyle.Repeat)) != 0;
}
