using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Grading.Gradings;

public static class Grading
{
    /// <summary>From the first press to the last release (or press) of the attempt.</summary>
    public static double GetSecondsPlayed(GradedAttempt attempt)
    {
        var notes = attempt.PlayedNotes;
        return notes.Any() ? (double)(notes.Max(n => n.TimeEnd ?? n.TimeStart) - notes.Min(n => n.TimeStart)) : 0;
    }
}
