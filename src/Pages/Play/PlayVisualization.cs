using System.Threading.Tasks;
using Components.Pausing;
using Cysharp.Threading.Tasks;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Lib.Behaviours;
using Pages.Play.Chordle;
using Pages.Play.Engraving;
using Pages.Play.Prompts;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Prompts;
using Veldetro.Core.Recording;
using Veldetro.Core.Time;
using UnityEngine;
using Zenject;

#nullable enable

namespace Pages.Play;

/// <summary>
/// Shows a grader's session: it is shown while a session runs, runs the grader each frame, draws
/// what the score engraver hands it (in the derived class) scrolled so the current beat stays in
/// place, fades out the music outside the attempt, and routes the prompts: the chordle quiz for new
/// material, else the begin-play prompt before an attempt, and the hint while notes are missed. The
/// prompt showing hears the keys first. Its PlayUI sits on the same object.
/// </summary>
public abstract class PlayVisualization : TuneBehaviour, IGradedEngraver
{
    private BeginPlayPrompt? _beginPlay;
    private PlayNotesPrompt? _hint;
    private ChordlePrompt? _chordle;
    private IHandleNotePress? _showing;
    private bool _isHinting;
    private int _extraNotes;
    private GradedAttempt? _fadedAttempt;
    private ScrubTo? _scrub;

    protected Grader? Grader { get; private set; }
    /// <summary>The score's container, made by the derived class as the engraver asks for it.</summary>
    protected MusicRenderer? Root { get; set; }
    /// <summary>Where the current beat and the music's bottom sit.</summary>
    protected virtual ZPoint ContentOffset => new(0, 0);
    private PlayUI? UI => GetComponent<PlayUI>();

    [Inject]
    public void InjectPrompts(AppFlow appFlow, BeginPlayPrompt beginPlay, PlayNotesPrompt hint, ChordlePrompt chordle)
    {
        _beginPlay = beginPlay;
        _hint = hint;
        _chordle = chordle;
        appFlow.PauseStateUpdate.AddListener(OnPauseState);
    }

    private void OnPauseState(PauseSource state, PauseSource source, PauseSource old)
    {
        if (Grader != null) Grader.IsPaused = state.IsPaused();
        UI?.OnPauseState(state, source, old);
    }

    protected virtual void Update()
    {
        if (Grader == null) return;
        if (Grader.IsActive) Grader.UpdateLoop();
        UpdateUI();
    }

    /// <summary>Each frame: the hint goes once its time is over, the fades follow the attempt and the music scrolls.</summary>
    protected virtual void UpdateUI()
    {
        var attempt = Grader?.CurrentAttempt;
        if (_isHinting && !(attempt?.LastGrade?.Hint.Group > GradingGroup.None))
        {
            _isHinting = false;
            _hint?.HidePrompt();
        }
        if (attempt == null || Root == null || Grader!.Engraver == null) return;
        if (_fadedAttempt != attempt) DrawFades(attempt);
        ScrollTo(attempt.Timer.CurrentBeat);
    }

    /// <summary>Covers the music before the attempt's first beat and after its last, each edge fading.</summary>
    private void DrawFades(GradedAttempt attempt)
    {
        _fadedAttempt = attempt;
        var outline = Grader!.Engraver.Outline;
        var width = outline.Options.QuarterWidth;
        var start = outline.GetPositionOfBeat(attempt.Options.BeatStart);
        var stop = outline.GetPositionOfBeat(attempt.Options.BeatStop);
        Root!.SpawnPooledObject<FadeRenderer>("fade-in").Engrave(new EngraverOptions
            { Style = EngravingStyle.FadeIn, LocalPosition = new ZPoint(start - width, 0), Size = new ZSize(width, outline.Height) });
        Root.SpawnPooledObject<FadeRenderer>("fade-out").Engrave(new EngraverOptions
            { Style = EngravingStyle.FadeOut, LocalPosition = new ZPoint(stop, 0), Size = new ZSize(width, outline.Height) });
    }

    /// <summary>Moves the music's container so the beat comes to the content offset, at the scrub's speed.</summary>
    private void ScrollTo(long beat)
    {
        var content = Root!.transform.parent;
        if (content == null) return;
        var at = new Vector2(content.localPosition.x, content.localPosition.y);
        var offset = ContentOffset;
        if (_scrub?.BeatNumber != beat)
            _scrub = new ScrubTo(beat, at, new Vector2(offset.X - Grader!.Engraver.Outline.GetPositionOfBeat(beat), offset.Y));
        var left = _scrub.ToPosition - at;
        var step = _scrub.Speed * Time.deltaTime;
        var next = left.magnitude <= step ? _scrub.ToPosition : at + left * (step / left.magnitude);
        content.localPosition = new Vector3(next.x, next.y, 0);
    }

    public virtual ZTask OnSessionBegan(Grader grader)
    {
        Grader = grader;
        gameObject.SetActive(true);
        UI?.UpdateGrade(grader);
        return ZTask.CompletedTask;
    }

    public virtual ZTask OnSessionEnded(Grader grader)
    {
        _beginPlay?.HidePrompt();
        _hint?.HidePrompt();
        _chordle?.HidePrompt();
        _showing = null;
        Grader = null;
        Root = null;
        gameObject.SetActive(false);
        return ZTask.CompletedTask;
    }

    /// <summary>
    /// New material opens the chordle quiz (a quiz on another chunk, or none, reveals the last one
    /// first); otherwise the begin-play prompt shows when it asks to and stays until a key is pressed.
    /// </summary>
    public virtual async ZTask OnAttemptBeginning(Grader grader, GradedAttempt attempt)
    {
        Grader = grader;
        _fadedAttempt = null;
        _scrub = null;
        UI?.UpdateGrade(grader);
        if (_chordle != null) await _chordle.BeginAttempt(grader, attempt, attempt.GetChordleChunk());
        if (_chordle?.IsActive == true || _beginPlay == null || !await _beginPlay.LoadPrompt(grader, attempt)) return;
        await Show(_beginPlay, grader);
    }

    private async Task Show<T>(T prompt, Grader grader) where T : IPlayPrompt, IHandleNotePress
    {
        _showing = prompt;
        try
        {
            await prompt.ShowPrompt(grader);
        }
        finally
        {
            if (ReferenceEquals(_showing, prompt)) _showing = null;
        }
    }

    /// <summary>An attempt that ends (as when play is quit) takes its prompts down.</summary>
    public virtual void OnAttemptFinished(Grader grader, GradedAttempt attempt)
    {
        _isHinting = false;
        _hint?.HidePrompt();
        _beginPlay?.HidePrompt();
    }

    /// <summary>The chordle quiz reveals its chord and waits for a key before the session goes on.</summary>
    public virtual async ZTask OnGoalComplete(Grader grader, GradedAttempt attempt)
    {
        if (_chordle?.IsActive == true) await _chordle.EndAttempt(grader, attempt);
    }

    public virtual void OnGradeUpdated(Grader grader, IncrementalGrade grade, bool fromNote)
    {
        if (_chordle?.IsActive == true) _chordle.OnGradeUpdated(grader, grade);
        else if (_hint != null && grade?.Hint.Group > GradingGroup.None && !_isHinting)
        {
            _isHinting = true;
            _hint.ShowPrompt(grader).AsUniTask().Forget();
        }
    }

    public bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes)
    {
        var handler = _showing ?? (_chordle?.IsActive == true ? _chordle : null);
        return handler?.OnNotePressRelease(note, pressed, pressedNotes) ?? false;
    }

    /// <summary>A note heard that wasn't asked for shows a moment where the engraver places it.</summary>
    public void EngraveExtraNote(ZPoint position)
    {
        if (Root == null) return;
        Root.SpawnPooledObject<ExtraNoteRenderer>($"extra-{++_extraNotes}").AppearAt(Root.RectTransform, new Vector2(position.X, position.Y));
    }

    public abstract IEngravedContainer EngraveContainer(EngravingStyle style, string uuid, ZPoint pos, ZSize size, IConstrainedBeatSpan range,
        IEngravedContainer existing, IEngravedContainer parentContainer, GradedObject grade);
    public abstract IEngravedGlyph EngraveGlyph(EngraverOptions opts, GlyphName glyphName);
    public abstract IEngravedLine EngraveLine(EngraverOptions opts);
    public abstract IEngravedPath EngravePath(EngraverOptions opts, ZPath path);
    public abstract IEngravedText EngraveText(EngraverOptions opts, string text);
}
