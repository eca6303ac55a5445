using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Grading.Prompts;

/// <summary>Something shown over the music while a grader runs (before an attempt, a hint, a quiz).</summary>
public interface IPlayPrompt
{
    string ScreenName { get; }
    /// <summary>Shows the prompt; completes when the prompt is done with (some wait for a key).</summary>
    Task ShowPrompt(Grader grader);
    void HidePrompt();
}

/// <summary>Hears the keys played while it shows; true when it takes the press itself, so it isn't graded.</summary>
public interface IHandleNotePress
{
    bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes);
}
