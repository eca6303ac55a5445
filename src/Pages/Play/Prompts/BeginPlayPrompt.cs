/*
 * Shows the screen between attempts. It reports how the last attempt went, says what comes next,
 * and draws a progress bar and a skill/speed selector. LoadPrompt builds the bar and selector from
 * the given grader and attempt. ShowPrompt stores the grader, renders, and stays awaited until the
 * prompt is hidden, either by HidePrompt or by any pressed note. Changing skill or speed writes
 * into the current attempt's options, rebuilds the bar and re-renders, using the Grader that
 * ShowPrompt set. Static helpers format timing and accuracy summaries.
 */
using System;
using System.Threading.Tasks;
using Components.Skills;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib.Behaviours;
using Lib.UI;
using Pages.Skills;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Prompts;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using UnityEngine.UIElements;

namespace Pages.Play.Prompts;

public class BeginPlayPrompt : TuneUiBehaviour, IPlayPrompt, IHandleNotePress
{
    private VisualElement         _skill;
    private Label                 _outcomeTitle;
    private Label                 _subtitle;
    private VisualElement         _last;
    private AttemptScoreController _lastAttemptScoreController;
    private VisualElement         _next;
    private Label                 _nextHeader;
    private ScorePartProgressBarController _skillBar;
    private SkillLevelSelector    _skillLevelSelector;

    /// <summary>
    /// Rendering is skipped until ShowPrompt has set a grader.
    /// </summary>
    public override bool IsReady => base.IsReady && Grader != null;

    public string ScreenName => "Begin Play";

    public Grader Grader { get; private set; }

    public async UniTask<bool> LoadPrompt(Grader grader, GradedAttempt attempt)
    {
        await Activate(false);

        LoadProgressBar(grader, attempt);

        // The previous selector is disposed before a new one is made, so repeated loads do not
        // leave old selectors in place.
        _skillLevelSelector?.Dispose();
        // The selector's starting speed is the tempo at the attempt's first beat.
        var tempo             = grader.ScorePart.GetTempoAtBeatNumber(attempt.BeatRange.BeatNumber);
        _skillLevelSelector = new SkillLevelSelector(Context, this.Q<VisualElement>("skillLevel"), attempt.Options.Skill, (ushort)tempo.Bpm, grader.ScorePart.IntroLevels);
        _skillLevelSelector.OnSkillSpeedChange.AddListener(OnChangedSkillSpeed);

        // True only for an attempt that is neither a drill-down nor resuming one.
        return attempt.DrillDown == null && !attempt.Options.IsDrillDownResume;
    }

    private void LoadProgressBar(Grader grader, GradedAttempt attempt)
    {
        // The old bar is disposed first, since each load or speed change builds a fresh bar from a
        // new skill map.
        _skillBar?.Dispose();

        var skillMap = grader.Trainer.CreateSkillMap();
        _skillBar = new ScorePartProgressBarController(skillMap, attempt, _skill);
    }

    private void OnChangedSkillSpeed(Veldetro.Core.Skills.Levels.SkillLevel skillLevel, int speed)
    {
        Grader.CurrentAttempt.Options.WithSkillLevel(skillLevel);
        Grader.CurrentAttempt.Options.Speed = speed;

        LoadProgressBar(Grader, Grader.CurrentAttempt);

        RenderData();
    }

    protected override void RenderData()
    {
        base.RenderData();
        if (!IsReady) return;

        var current = Grader?.CurrentAttempt;
        var last = Grader?.LastAttempt;
        if (current != null)
        {
            // The prefix depends on the previous attempt: "Re-Play: " when it was a repeat,
            // otherwise "Next Up: ".
            _nextHeader.text = (last?.IsRepeat == true ? "Re-Play: " : "Next Up: ") + current.AttemptText;
            _subtitle.text       = current.SubHeadingText;
            _next.visible =  true;
        }
        else
        {
            _next.visible =  false;
        }
        if (last != null)
        {
            // The last-attempt panel shows whenever there is a last attempt and the current one is
            // not a drill-down, including when there is no current attempt at all.
            if (current?.Options.DrillDownAttempt.HasValue != true)
            {
                _lastAttemptScoreController.ItemData = last;
                // Level-down is checked before level-up, so an attempt flagged as both reads
                // "Let's simplify...".
                _outcomeTitle.text = last.IsLevelDown ? "Let's simplify..." : last.IsLevelUp ? "Excellent!" : "Let's try again...";
                _last.visible = true;
                return;
            }
        }

        // Reached when there is no last result to show: a current attempt above Minimal skill
        // reads "Picking back up...", otherwise the title is blank.
        _outcomeTitle.text = current is { Options: { Skill: > SkillLevel.Minimal } } ? "Picking back up..." : "";
        _last.visible =  false;
    }

    private static string GetTimingText(IGradedObject graded)
    {
        var line = $"{graded.Timing.BipPct(0)}%";
        // The parenthetical is added when either attack or release timing is off, and its wording
        // comes from the attack value.
        if (graded.TimingAttack != decimal.Zero || graded.TimingRelease != decimal.Zero)
        {
            line += " (";
            line += GetTimingText(graded.TimingAttack);
            line += ")";
        }

        return line;
    }

    private static string GetTimingText(decimal timing)
    {
        // A negative value reads as late and a positive one as early: -0.02 gives "a little late"
        // and 0.04 gives "very early".
        return timing == decimal.Zero ? "perfect!" : $"{GetTimingModifier(timing)} {(timing < decimal.Zero ? "late" : "early")}";
    }

    private static string GetTimingModifier(decimal timing)
    {
        // The bands compare magnitude only, and each upper bound is exclusive: exactly 0.0125 is
        // "a little", not "a tiny bit".
        timing = Math.Abs(timing);
        if (timing < .0125m) return "a tiny bit";
        if (timing < .025m) return "a little";
        if (timing < .0375m) return "somewhat";

        return "very";
    }

    private static string GetAccuracyText(IGradedObject graded)
    {
        var line = $"{graded.Accuracy.BipPct(0)}%";
        // For 10 notes with 8 hit and 1 extra, the line becomes the percentage followed by " (2
        // missed, 1 extra)"; with none missed and none extra there is no parenthetical.
        string? missed = graded.NotesHit < graded.NoteCount ? $"{graded.NoteCount - graded.NotesHit} missed" : null;
        string? extra = graded.NotesExtra > 0 ? $"{graded.NotesExtra} extra" : null;
        if (missed != null || extra != null)
        {
            line += " (";
            if (missed != null && extra != null)
            {
                line += $"{missed}, {extra}";
            }
            else if (missed != null)
            {
                line += $"{missed}";
            }
            else
            {
                line += $"{extra}";
            }
            line += ")";
        }

        return line;
    }

    protected override void InflateUI()
    {
        _outcomeTitle = this.Q<Label>("outcomeTitle");
        _last = this.Q<VisualElement>("last");
        _lastAttemptScoreController = new AttemptScoreController(Context, this.Q<VisualElement>("lastAttemptScore"));
        _next = this.Q<VisualElement>("next");
        _nextHeader = this.Q<Label>("nextText");
        _subtitle = this.Q<Label>("subtitle");
        // This element is the container the progress bar is built into in LoadProgressBar.
        _skill = this.Q<VisualElement>("skill");
    }

    public async Task ShowPrompt(Grader grader)
    {
        Grader = grader;

        gameObject.SetActive(true);
        
        IsHidden = false;

        RenderData();

        // The caller stays suspended until IsHidden turns true, which HidePrompt or a note press
        // causes.
        await UniTask.WaitUntil(() => IsHidden).AsTask();
    }

    public void HidePrompt()
    {
        IsHidden = true;
    }

    public bool OnNotePressRelease(Veldetro.Core.Recording.PlayedNote note, bool pressed, params Veldetro.Core.Recording.PlayedNote[] pressedNotes)
    {
        ZContexts.Debug(Log, "PRESS {note} {p}", note, pressed);
        if (pressed)
        {
            HidePrompt();
        }
        // Only presses hide the prompt and return true; releases return false.
        return pressed;
    }
}
