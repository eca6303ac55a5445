using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Data;
using Veldetro.Core.Grading.DrillDowns;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.PracticePlanning;

/// <summary>A score part opened in a practice session, and the attempts at it.</summary>
public class UserScoreSession : ModelId, IZOwned
{
    public string ScorePartScoreId { get; set; }
    public Songs.Scores.Score ScorePartScore { get; set; }
    public string ScorePartId { get; set; }
    public ScorePart ScorePart { get; set; }
    public string UserId { get; set; }
    public TuneUser User { get; set; }
    /// <summary>The key warmed up in, as KeySignature.Numeric; 0 when not a warm-up.</summary>
    public ushort WarmUpKeySig { get; set; }
    [ForeignKey(nameof(PracticeSession))] public string PracticeSessionId { get; set; }
    public UserPracticeSession PracticeSession { get; set; }
    public int AttemptCount { get; set; }
    public List<GradedAttempt> Attempts { get; set; } = new();

    /// <summary>The next attempt, numbered under the session by the attempt count.</summary>
    public GradedAttempt CreateAttempt(GradingOptions opts, DrillDown drillDown = null)
    {
        var attempt = new GradedAttempt { Context = Context, Id = CreateChildId(Id, AttemptCount.ToString()), CreatedAt = ZEnv.Now };
        AttemptCount++;
        attempt.LoadScorePartGrading(ScorePart, opts, drillDown);
        return attempt;
    }

    public void AddCompletedAttempt(GradedAttempt attempt)
    {
        Attempts.Add(attempt);
        Context?.Data.Save(attempt, DataState.Created);
    }
}

public static class UserScoreSessions
{
    /// <summary>With the score part and the practice session and its day.</summary>
    public static IZQueryable<UserScoreSession> FetchScoreSessionDefault(this IZQueryable<UserScoreSession> q) =>
        q.Fetch(s => s.ScorePart).Fetch(s => s.PracticeSession).ThenFetch(p => p.PracticeDay);
}

/// <summary>An attempt's score kept in a user's history.</summary>
public class UserScoreHistory : ModelId { }
