using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills;

namespace Veldetro.Core.Grading.Gradings;

/// <summary>An attempt graded on the server, with its score session and the user's skills after it.</summary>
public class GradingResult
{
    public GradedAttempt Attempt { get; set; }
    public UserScoreSession Session { get; set; }
    public UserSkillSet Skills { get; set; }
    /// <summary>An attempt the server would have played next; the server suggests none so far.</summary>
    public GradingOptions SuggestedReplay { get; set; }

    /// <summary>
    /// Grades the played notes as the session's next attempt, keeps the attempt, adds its minutes
    /// to the practice session's warm-up when the session warms up a key, and counts it in the
    /// signed-in user's skills on the part's instrument.
    /// </summary>
    public static async Task<GradingResult> ForSession(IZContext context, UserScoreSession session, List<PlayedNote> playedNotes, GradingOptions opts)
    {
        var attempt = session.CreateAttempt(opts).Grade(playedNotes.ToArray());
        attempt.Minutes = Grading.GetSecondsPlayed(attempt) / 60;
        session.AddCompletedAttempt(attempt);
        if (session.WarmUpKeySig != 0 && session.PracticeSession != null)
            session.PracticeSession.MinutesWarmup += attempt.Minutes;

        var user = TuneEnv.GetTuneUser(context.CurrentIdentity);
        var instrument = session.ScorePart.Instrument;
        var skills = await context.QueryFor<UserSkillSet>().Filter(s => s.UserId == user.Id && s.Instrument == instrument).LoadDataModelAsync()
                     ?? context.Data.Save(UserSkillSet.Create(context, user.Id, instrument), DataState.Created);
        skills.RecordAttempt(attempt);
        return new GradingResult { Attempt = attempt, Session = session, Skills = skills };
    }
}
