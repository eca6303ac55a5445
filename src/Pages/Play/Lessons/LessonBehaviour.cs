/*
 * Runs a lesson step by step. StartLesson loads the lesson, sorts its steps by Order, gets the
 * training state for the instrument of the first step that has a score part, and resumes at the
 * student's saved step order (or 0). For each step it first saves the step as the student's
 * progress, then trains it through PlayBehaviour. StartLesson stops early when a step's part is
 * still at or below its passing level. CurrentLesson and _userTrainingState are shared between
 * StartLesson and StartLessonStep, so StartLessonStep depends on StartLesson having set the
 * training state first.
 */
using System.Linq;
using Lib.Behaviours;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Pages.Play.Chordle;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Lessons;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Grading.Training;
using Zenject;

namespace Pages.Play.Lessons;

public class LessonBehaviour : TuneBehaviour, IPlayBehaviourDelegate
{
    private PlayBehaviour _play;
    private Pages.Play.Chordle.ChordlePrompt _introducer;
    private AppFlow _appFlow;
    
    public Lesson? CurrentLesson { get; private set; }

    private IUserTrainingState? _userTrainingState;
    
    [Inject]
    public void Constructor([Inject] AppFlow appFlow, [Inject] PlayBehaviour playBehaviour, [Inject] Pages.Play.Chordle.ChordlePrompt introducer)
    {
        _appFlow = appFlow;
        _play = playBehaviour;
        _introducer = introducer;
    }
    
    public async UniTask StartLesson(string lessonId, string partId = null)
    {
        // The deep-link id adds the part only when one is given: ("abc", "p2") gives "abc/p2",
        // while ("abc", null) or ("abc", " ") gives "abc".
        var id = lessonId + (string.IsNullOrWhiteSpace(partId)?"":"/" + partId);

        Tune.Navigator.SetCurrentPage(TuneDeepLink.FromCategory(Context, TuneSiteCategory.CreateMusic, lessonId, id));

        // The lesson with its steps' score parts, the steps in order (the saved step's order indexes them).
        CurrentLesson = await Tune.Me.Cache.LoadLesson(lessonId);
        // CurrentLesson is assigned before this check, so after a failed load it stays null rather
        // than keeping the previous lesson.
        if (CurrentLesson == null)
        {
            ZContexts.Warning(Log, "[LESSON] missing: {id} {part}", lessonId, partId);
            return;
        }
        CurrentLesson.Steps.Sort((a, b) => a.Order.CompareTo(b.Order));
        
        // The lesson must have at least one step with a score part, because First throws when none
        // matches; that step's instrument picks the training state for the whole lesson.
        _userTrainingState = await Tune.Me.GetInstrumentTrainingState(CurrentLesson.Steps.First(s => s.ScorePart != null).ScorePart!.Instrument);
        if (_userTrainingState != null)
        {
            var studentLesson = Tune.Me.UserData?.Lessons.FirstOrDefault(s => s.LessonId.Equals(lessonId));
            // CurrentStepOrder is used directly as an index into the sorted list, so with orders
            // 0, 1, 2 and a saved order of 1, the lesson resumes at the second step; a saved order
            // at or past Count skips straight to completion.
            var stepOrder = (studentLesson?.CurrentStepOrder) ?? 0;
            for (;stepOrder <  CurrentLesson.Steps.Count;stepOrder++)
            {
                await SaveStep(CurrentLesson.Steps[stepOrder]);
                await StartLessonStep(CurrentLesson.Steps[stepOrder]);
                // A step left (Exit) before its part passed ends the lesson there; a later start resumes from it.
                if (CurrentLesson.Steps[stepOrder].ScorePart is { } part && _userTrainingState.GetPlayableSkillLevel(part) <= (CurrentLesson.Steps[stepOrder].PassingLevel ?? SkillLevel.TotalBeginner)) return;
            }
           
            // Reached only when every remaining step passed; a step left below its level returns
            // before this.
            ZContexts.Information(Log, "[LESSON] ALL COMPLETE");
        }
    }

    /// <summary>The step is the student's saved one from its start, as the lesson preview saves the step it shows.</summary>
    private async UniTask SaveStep(LessonStep step)
    {
        var progress = await Context.BeginRequest<LessonMutation>().SetLessonProgressStep(step.Id).Execute();
        // Removing before adding keeps exactly one progress entry per lesson id in the user's
        // cached list.
        Tune.Me.UserData.Lessons.RemoveAll(l => l.LessonId == progress.LessonId);
        Tune.Me.UserData.Lessons.Add(progress);
    }

    async UniTask StartLessonStep(LessonStep step)
    {
        if (step.ScorePart != null)
        {
            // A step's own segment wins; otherwise one is built by chunking a segment made from
            // the whole part. Steps without a score part are skipped and do not train.
            var segment =  step.ScoreSegment ?? ScorePatternMatcher.WithChunk(ScorePatternMatcher.CreateSegment(step.ScorePart));
            segment.ScorePart = step.ScorePart;
            ZContexts.Information(Log, "[LESSON] segment {segment} vs {beat}", segment, step.ScorePart.BeatDuration);

            // The step's part is trained past the step's passing level, as the lesson trainer trains its steps.
            await _play.Train(this, new TrainingSession(_userTrainingState!, new LessonTrainer(_userTrainingState!, new Lesson { Steps = [step] })));
            ZContexts.Information(Log, "[LESSON] BEGINNER COMPLETE");
        }
    }

    public void OnBeginningToPlay(IPlayableTrainer trainer)
    {
        
    }

}
