/*
 * Shows a note's letter and toggles its accidental marker, which is visible only when the note's
 * alteration is nonzero; SetVisualElement must run before SetNote so the elements are bound.
 */
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;

namespace Components.Music {
public class NoteNameController {
    private Label _letterLabel;
    private VisualElement _accidental;

    public void SetVisualElement(VisualElement visualElement) {
        _letterLabel = visualElement.Q<Label>("letter");
        _accidental = visualElement.Q<VisualElement>("accidental");
    }
    
    public void SetNote(Note note) {
        _letterLabel.text = note.NoteLetter.ToString();
        if (note.NoteAlter == 0) _accidental.visible = false;
        else _accidental.visible = true;
    }
}
}
