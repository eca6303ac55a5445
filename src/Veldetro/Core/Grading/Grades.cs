/*
 * Grades played notes against a score part and returns a GradedAttempt. The skill-level overload
 * builds options from the part, applies the skill level, and then delegates. The options overload
 * creates the attempt, loads the part's grading, and then grades the notes.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Grading;

public static class Grades
{
    public static GradedAttempt Grade(this ScorePart sheetMusic, SkillLevel skill,
        params PlayedNote[] notes) => 
        sheetMusic.Grade(sheetMusic.ToGradingOptions().WithSkillLevel(skill), notes);

    public static GradedAttempt Grade(this ScorePart sheetMusic, GradingOptions opts,
        params PlayedNote[] notes)
    {
        var attempt = sheetMusic.Context.CreateModelId<GradedAttempt>();
        attempt.LoadScorePartGrading(sheetMusic, opts);
        attempt.Grade(notes);
        return attempt;
    }

}
