/*
 * Drives a key signature dropdown whose first entry is the extra choice "Any", followed by the
 * short names of the circle-of-fifths key signatures. Each change raises OnKeySignatureChanged
 * with the chosen signature, or with null for "Any".
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Logs;
using Lib.Behaviours;
using Serilog;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Components.Music {
public class KeySignatureController : TuneUiController {
    private readonly DropdownField _keyDropdown;
    public readonly List<KeySignature> KeySignatures;

    /// <summary>
    /// Dropdown indexes are offset by the extra choices: index 0 yields null, and index 3 maps to
    /// KeySignatures[2].
    /// </summary>
    public KeySignature CurrentKeySignature =>
        _keyDropdown.index >= _extraChoices.Count ? KeySignatures[_keyDropdown.index - _extraChoices.Count] : null;
    public readonly UnityEvent<KeySignature> OnKeySignatureChanged = new UnityEvent<KeySignature>();

    private readonly List<string> _extraChoices = new List<string> { "Any" };
    
    public KeySignatureController(IZContext context, VisualElement root, KeySignature selected = null) : base(context, root) {
        _keyDropdown = Q<DropdownField>("keyDropdown");
        KeySignatures = CircleOfFifths.GetKeySignatures(false);
        _keyDropdown.choices = _extraChoices.Union(KeySignatures.Select(c => c.GetShortName())).ToList();
        var index = 0;
        if (selected != null) {
            // A selection with no match falls back to "Any"; a match at list index 4 becomes
            // dropdown index 5.
            index = KeySignatures.FindIndex(s => s.IsSameKey(selected));
            if (index < 0) index = 0;
            else index += _extraChoices.Count;
        }
        // Setting the value without notify keeps the initial selection from firing the change
        // event.
        _keyDropdown.SetValueWithoutNotify(_keyDropdown.choices[index]);
        _keyDropdown.RegisterValueChangedCallback(OnKeySignatureDropdownChanged);
    }

    private void OnKeySignatureDropdownChanged(ChangeEvent<string> evt) {
        OnKeySignatureChanged.Invoke(CurrentKeySignature);
    }
}
}
