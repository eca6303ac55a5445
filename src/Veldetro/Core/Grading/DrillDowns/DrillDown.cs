using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.DrillDowns;

/// <summary>A suggestion to practise the measures where notes were missed, focused on a group.</summary>
public class DrillDown
{
    /// <summary>Missed notes in one grade that call for a drill-down.</summary>
    public const int MissesToDrill = 2;

    public GradedAttempt Attempt { get; }
    public MeasureRange MeasureRange { get; }
    public GradingGroup FocusGroup { get; }
    public bool IsRequested => FocusGroup != GradingGroup.None;

    public DrillDown(GradedAttempt attempt, MeasureRange measureRange, GradingGroup focusGroup)
    {
        Attempt = attempt;
        MeasureRange = measureRange;
        FocusGroup = focusGroup;
    }

    public override string ToString() => $"<DrillDown {FocusGroup} {MeasureRange}>";
}
