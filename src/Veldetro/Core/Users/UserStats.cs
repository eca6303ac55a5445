using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Users;

/// <summary>The minutes a user spent today, playing and jamming.</summary>
public class UserStats
{
    public double MinutesPlayedToday { get; set; }
    public double MinutesJammedToday { get; set; }
    public double TotalMinutesToday => MinutesPlayedToday + MinutesJammedToday;

    /// <summary>The server's count: the minutes of the attempts stored today in the user's score sessions, and
    /// the time of today's jams the user is a member of (one still open counts until now).</summary>
    public static UserStats Today(IZContext context, string userId)
    {
        var today = ZEnv.Now.Date;
        var sessions = context.QueryFor<UserScoreSession>(s => s.UserId == userId).Select(s => s.Id + ModelId.IdSeparator).ToList();
        return new UserStats
        {
            MinutesPlayedToday = context.QueryFor<GradedAttempt>(a => a.CreatedAt >= today).AsEnumerable()
                .Where(a => sessions.Any(a.Id.StartsWith)).Sum(a => a.Minutes),
            MinutesJammedToday = context.QueryFor<JamSession>(j => j.CreatedAt >= today && j.Members.Any(m => m.UserId == userId)).AsEnumerable()
                .Sum(j => ((j.ClosedAt ?? ZEnv.Now) - j.CreatedAt).TotalMinutes),
        };
    }
}
