/*
 * Shows the notes still expected as a hint. The pitches of all marks pending in the current
 * attempt's timer are shown on the virtual keyboard in the timer's current key signature, and
 * hiding the prompt hides the keyboard. The prompt takes part in note handling but never reports a
 * press as handled.
 */
using System.Linq;
using System.Threading.Tasks;
using Audio.Midi.VirtualKeyboard;
using Lib.Behaviours;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Prompts;
using Veldetro.Core.Recording;
using Zenject;

namespace Pages.Play.Prompts;

public class PlayNotesPrompt : TuneBehaviour, IPlayPrompt, IHandleNotePress
{
    public string ScreenName => "Hint";

    private VirtualKeyboardUI _virtualKeyboard;
    [Inject]
    public void Constructor([Inject] VirtualKeyboardUI virtualKeyboardBehaviour)
    {
        _virtualKeyboard = virtualKeyboardBehaviour;
    }

    public bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes)
    {
        return false;
    }

    public async Task ShowPrompt(Grader grader)
    {
        var lastGrade = grader.CurrentAttempt.LastGrade;
        // PendingMarks holds collections of marks; they are flattened into one array of expected
        // pitches, so notes pending at several positions all appear together.
        await _virtualKeyboard.ShowNotes(lastGrade.Attempt.Timer.CurrentKeySignature,
            lastGrade.Attempt.Timer.PendingMarks.Values.SelectMany(n => n).Select(n => n.ExpectedNote.Pitch).ToArray());
    }

    public void HidePrompt()
    {
        _virtualKeyboard.Hide();
    }
}
