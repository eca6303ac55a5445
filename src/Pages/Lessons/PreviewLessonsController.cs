/*
 * Steps a user through one lesson's pages. RenderData decides whether the lesson is complete. If
 * it is not, it sorts the steps by Order and resumes at the step saved in the user's progress, or
 * at the lesson's preview page when none is saved. LoadStep shows the step's web page, sets up its
 * optional playable and saves the new position on the server. The saved progress replaces the
 * user's local entry and triggers RenderData again. The prev, next and join buttons move the step
 * index and redraw the controls from the shared fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Pages.WebPages;
using Veldetro.Core.Lessons;
using Veldetro.Core.Sitemap.Lessons;
using Veldetro.Core.Sitemap.WebPages;
using Veldetro.Core.Users;
using UnityEngine.UIElements;

namespace Pages.Lessons
{
    public class PreviewLessonsController : TuneUiItemController<Lesson>
    {
        private readonly WebPageController _webPageController;
        private readonly VisualElement _completeView;
        private readonly Button _prevBtn;
        private readonly Button _nextBtn;
        private readonly Button _joinBtn;
        private List<LessonStep> Steps { get; set; } = new List<LessonStep>();
        private LessonStep _curStep;
        /// <summary>
        /// Playable of the current step that has not been played yet. It is null once played or
        /// when the step has none, and while it is non-null the next button plays it.
        /// </summary>
        private string _stepPlayableId;
        /// <summary>
        /// -1 means the lesson preview page is shown rather than a step.
        /// </summary>
        private int _curStepIdx;
        private bool _isComplete;
        /// <summary>
        /// Lesson last seen by RenderData, used to detect a change of ItemData.
        /// </summary>
        private Lesson _shownLesson;
        
        private LessonsScreen _lessonsScreen;

        public LessonProgress GetCurrentUserProgress()
        {
            var user = Tune.Me.UserData;
            if (user == null) return null;
            // Null when no user is loaded or the user has no entry for this lesson.
            return user.Lessons.FirstOrDefault(s => s.LessonId == ItemData?.Id);
        }

        public string GetCurrentUserStep()
        {
            return GetCurrentUserProgress()?.CurrentStepId;
        }

        /// <summary>
        /// Example with 4 steps: index 2 has a next step, while index 3 does not and is the finish
        /// step instead.
        /// </summary>
        private bool HasNext => !_isComplete && ItemData != null && _curStepIdx >= 0 && _curStepIdx < Steps.Count - 1;
        private bool IsNextPlay => _stepPlayableId != null;
        /// <summary>
        /// True on the last step, where the button reads "finish!" and a click marks the lesson
        /// complete.
        /// </summary>
        private bool IsNextComplete => _curStepIdx >= 0 && _curStepIdx == Steps.Count - 1;
        private bool HasPrev => !_isComplete && ItemData != null && _curStepIdx > 0;

        public PreviewLessonsController(LessonsScreen screen, VisualElement root) : base(screen.Context, root)
        {
            _lessonsScreen = screen;
            _webPageController = new WebPageController(screen, Q("web"));
            _prevBtn = Q<Button>("prevBtn");
            _nextBtn = Q<Button>("nextBtn");
            _joinBtn = Q<Button>("joinBtn");
            _completeView = Q<VisualElement>("complete");
            
            AddButtonCallback(_prevBtn, OnClickPrevBtn);
            AddButtonCallback(_nextBtn, OnClickNextBtn);
            AddButtonCallback(_joinBtn, OnClickJoinBtn);
        }

        private void PlayLessonPlayableId()
        {
            if (_stepPlayableId == null)
            {
                Log.Warning("No playable ID");
                RenderControls();
                return;
            }
            _lessonsScreen.PlayPlayableId(_stepPlayableId).Forget();
            _stepPlayableId = null;
            RenderControls();
        }

        private void OnClickJoinBtn()
        {
            // Restarts from the first step in Order, both before any step is shown and after
            // completion.
            LoadStep(Steps.First().Id).Forget();
        }

        private void OnClickPrevBtn()
        {
            if (!HasPrev) return;
            _curStepIdx--;
            LoadStep(Steps[_curStepIdx].Id).Forget();
        }

        private UniTask SetComplete()
        {
            // Only sets the local flag and redraws, which swaps in the complete view.
            _isComplete = true;
            RenderData();
            return UniTask.CompletedTask;
        }
        
        private void OnClickNextBtn()
        {
            // A pending play comes first. On a last step with a playable, the button reads
            // finish!, but the first click plays and only a second click completes.
            if (IsNextPlay)
            {
                PlayLessonPlayableId();
                return;
            }
            
            if (IsNextComplete)
            {
                SetComplete().Forget();
            }
            
            // On the last step HasNext is false, so completing does not also advance.
            if (!HasNext) return;
            _curStepIdx++;
            LoadStep(Steps[_curStepIdx].Id).Forget();
        }

        private void UpdateUserData(TuneUser user, LessonProgress lp)
        {
            // Replaces the entry rather than appending, which leaves one progress entry per
            // lesson.
            user.Lessons.RemoveAll(l => l.LessonId == lp.LessonId);
            user.Lessons.Add(lp);
            _isComplete = lp.IsComplete;
            RenderData();
        }

        private async UniTask UpdateStep(IZResult<LessonProgress> updater)
        {
            // Without login nothing is saved, but the step is still shown.
            if (!Tune.RequireLogin("Create a free account to track your progress")) return;
            try
            {
                var progress = await  updater.Execute();
                if (Tune.CurrentUserState?.UserData != null)
                {
                    UpdateUserData(Tune.CurrentUserState.UserData, progress);
                }
            }
            catch (Exception ex)
            {
                // A failed save is only logged, and the displayed step stays where it is.
                Log.Error(ex, "Failed to save step");
            }
        }
        
        private void RenderControls()
        {
            _nextBtn.text = IsNextComplete ? "finish!" : (IsNextPlay ? "play" : "next");
            VisualElements.SetDisplayVisible(_nextBtn, HasNext || IsNextComplete);
            VisualElements.SetDisplayVisible(_prevBtn, HasPrev);
            // Join shows when the preview page is up or the lesson is complete.
            VisualElements.SetDisplayVisible(_joinBtn, _curStep == null || _isComplete);
        }

        private async UniTask LoadStep(string stepId)
        {
            if (ItemData == null) return;

            // The step shown again (as after its play) keeps its play used up.
            var played = _curStep?.Id == stepId && _stepPlayableId == null;
            _curStep = null;
            _stepPlayableId = null;
            // Defaults to the lesson preview page, which is kept when stepId is null or not found.
            var pageUrl = $"lessons/{ItemData.Id}";
            if (stepId != null)
            {
                _curStepIdx = Steps.FindIndex(s => s.Id == stepId);
                if (_curStepIdx >= 0)
                {
                    _curStep = Steps[_curStepIdx];
                    _stepPlayableId = played ? null : _curStep.PlayableId;
                    pageUrl = $"lessons/{_curStep.Id}";
                    // Don't track first step, nor the step already saved (saving redraws, which loads it again)
                    if (_curStepIdx > 0 && stepId != GetCurrentUserStep()) 
                        UpdateStep(ZContexts.BeginRequest<LessonMutation>(Context).SetLessonProgressStep(stepId)).Forget();
                }
                else
                {
                    // The index stays at -1 from FindIndex, so prev and next hide and join shows.
                    Log.Warning("[STEP] could not find {val}; falling back on preview", stepId);
                }
            }
            else
            {
                _curStepIdx = -1;
            }


            // The controls are drawn before the page load is awaited, so the buttons match the new
            // step at once.
            RenderControls();
            await _webPageController.LoadWebPage(pageUrl, true, true);
        }

        public override void RenderData()
        {
            base.RenderData();

            // Completion is the shown lesson's: the user's progress in it, until it is finished here.
            if (_shownLesson != ItemData)
            {
                _shownLesson = ItemData;
                _isComplete = GetCurrentUserProgress()?.IsComplete == true;
            }

            if (_isComplete)
            {
                VisualElements.SetDisplayVisible(_completeView, true);
            }
            else
            {
                VisualElements.SetDisplayVisible(_completeView, false);
                if (ItemData != null)
                {
                    // The steps are rebuilt and re-sorted from the lesson's data on each redraw.
                    Steps = ItemData.Steps.ToList();
                    Steps.Sort((a, b) => a.Order.CompareTo(b.Order));
                    _webPageController.IsVisible = true;
                    LoadStep(GetCurrentUserStep()).Forget();
                }
                else
                {
                    _webPageController.IsVisible = false;
                    RenderControls();
                }
            }
        }
    }
}
