using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Grading.Gradings;

public static class Grading
{
    private static readonly string[] Fields =
        { "Points", "Score", "Accuracy", "Timing", "TimingAttack", "TimingRelease", "NotesHit", "NoteCount", "NotesExtra" };

    private static object Get(IGradedObject g, string field) => field switch
    {
        "Points" => g.Points, "Score" => g.Score, "Accuracy" => g.Accuracy, "Timing" => g.Timing, "TimingAttack" => g.TimingAttack,
        "TimingRelease" => g.TimingRelease, "NotesHit" => g.NotesHit, "NoteCount" => g.NoteCount, _ => g.NotesExtra
    };

    /// <summary>Whether two grades of the same thing (as the client's and the server's) came out the same.</summary>
    public static bool EqualGrade(IGradedObject a, IGradedObject b) => !Diff(a, b).Any();

    /// <summary>Each grade figure that differs, as "a != b".</summary>
    public static Dictionary<string, string> Diff(IGradedObject a, IGradedObject b) =>
        Fields.Where(f => !Equals(Get(a, f), Get(b, f))).ToDictionary(f => f, f => $"{Get(a, f)} != {Get(b, f)}");

    /// <summary>From the first press to the last release (or press) of the attempt.</summary>
    public static double GetSecondsPlayed(GradedAttempt attempt)
    {
        var notes = attempt.PlayedNotes;
        return notes.Any() ? (double)(notes.Max(n => n.TimeEnd ?? n.TimeStart) - notes.Min(n => n.TimeStart)) : 0;
    }
}
