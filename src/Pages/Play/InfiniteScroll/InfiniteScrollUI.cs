/*
 * Drives the play screen's UI Toolkit overlay. InflateUI looks up the labels and buttons once and
 * wires the buttons to the app flow's user pause, resume and quit. Update redraws the labels from
 * the current attempt every frame. Both pause-state events and each redraw switch between the
 * pause button and the pause container, and both return early until IsReady is true.
 */
using System.Linq;
using Components.AppBar;
using Components.Pausing;
using Cysharp.Threading.Tasks;
using IZ.Core.Data;
using Lib.UI;
using Lib.Utils;
using Veldetro.Core.Grading.Graded;
using UnityEngine.UIElements;
using Zenject;

namespace Pages.Play.InfiniteScroll
{
    //=====[ InfiniteScrollUI ]=====\\

    #region Class

    public class InfiniteScrollUI : PlayUI
    {
        #region Fields

        private Label _title;
        private Label _subtitle;
        private Label _bpm;
        private Label _notes1;
        private Label _notes2;

        private Button _playBtn;
        private Button _pauseBtn;
        private Button _exitBtn;
        private VisualElement _pauseContainer;

        private AppFlow _appFlow;
        private AppBarUI _appBar;

        #endregion

        //--[ InfiniteScrollUI :: Functions ]--\\

        #region Functions

        [Inject]
        public void Construct(AppBarUI appBarUI, AppFlow flow)
        {
            // _appFlow must be set before the button callbacks or RenderData run.
            _appBar = appBarUI;
            _appFlow = flow;
        }

        public override void OnPauseState(PauseSource state, PauseSource source, PauseSource old)
        {
            base.OnPauseState(state, source, old);
            UpdatePlayPauseBtns(state);
        }

        private void UpdatePlayPauseBtns(PauseSource state)
        {
            if (!IsReady) return;
            // While paused, the pause button is hidden and the pause container shown; while
            // playing, the reverse.
            VisualElements.SetDisplayVisible(_pauseBtn, !PauseSources.IsPaused(state));
            VisualElements.SetDisplayVisible(_pauseContainer, PauseSources.IsPaused(state));
        }

        protected override void RenderData()
        {
            base.RenderData();

            if (!IsReady) return;
            // With no attempt, the header shows placeholders and the method returns before the app
            // bar or score labels are touched; the notes labels keep what they last showed.
            if (CurrentAttempt == null)
            {
                _title.text = "...";
                _subtitle.text = "";
                _bpm.text = "";
                return;
            }

            _appBar.SetTitle(Grader.Score.Title);

            _title.text = CurrentAttempt.AttemptText;
            _subtitle.text = CurrentAttempt.SubHeadingText;
            // The measure is the first current measure's index plus one, so index 3 on beat 2
            // reads "m4 b2". With no current measure it reads m1.
            _bpm.text = $"m{(CurrentAttempt.Timer.CurrentMeasures.FirstOrDefault()?.MeasureIndex ?? 0) + 1} b{CurrentAttempt.Timer.CurrentBeat}";
            // The streak falls back to 0 until the attempt has a last grade.
            _notes1.text = $"{CurrentAttempt.Points} pts; streak={CurrentAttempt.LastGrade?.Streak ?? 0}";
            _notes2.text = $"{CurrentAttempt.Score.BipPct()}%; {CurrentAttempt.Accuracy.BipPct()}a; {CurrentAttempt.Timing.BipPct()}t; {CurrentAttempt.NotesHit}h; {CurrentAttempt.NotesExtra}e; {CurrentAttempt.NoteCount}c";
            
            // Re-applied from the app flow's current pause state on every redraw, not only on
            // pause events.
            UpdatePlayPauseBtns(_appFlow.PauseState);
        }

        private void OnPressedExit()
        {
            // The quit request is started and not awaited.
            _appFlow.Play.RequestQuit("Quit Session").Forget();
        }

        protected override void Update()
        {
            base.Update();
            // Redrawing every frame keeps the measure, beat and score labels live.
            RenderData();
        }

        protected override void InflateUI()
        {
            _playBtn = Q<Button>("playButton");
            _pauseContainer = Q<VisualElement>("pauseContainer");
            _pauseBtn = Q<Button>("pauseButton");
            _exitBtn = Q<Button>("exitButton");
            _title = Q<Label>("title");
            _subtitle = Q<Label>("subtitle");
            _bpm = Q<Label>("bpm");
            _notes1 = Q<Label>("notes1");
            _notes2 = Q<Label>("notes2");

            // Pause and play set and clear the pause under PauseSource.User.
            _pauseBtn.RegisterCallback<ClickEvent>(_ => _appFlow.SetPausedBy(PauseSource.User, true));
            _playBtn.RegisterCallback<ClickEvent>(_ => _appFlow.SetPausedBy(PauseSource.User, false));
            _exitBtn.RegisterCallback<ClickEvent>(_ => OnPressedExit());
        }

        #endregion
    }

    #endregion
}
