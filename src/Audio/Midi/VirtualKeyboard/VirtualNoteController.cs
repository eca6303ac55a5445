/*
 * Drives a single key button. It keeps the note's name and octave, spells the note with the key
 * signature's scale, marks the button with CSS classes for highlight and for the tonic, and writes
 * a label with the spelled letter and, on C, the octave number.
 */
using System;
using System.Linq;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using UnityEngine.UIElements;

namespace Audio.Midi.VirtualKeyboard
{
    public class VirtualNoteController : TuneUiController<Button>
    {
        public KeySignature KeySignature { get; private set; } =
            new KeySignature(NoteProperName.C, SongKeyMode.Major);
        public NoteName Note { get; }
        public NoteProperName ProperName { get; private set; }
        /// <summary>
        /// True when this note is the tonic of the current key signature.
        /// </summary>
        public bool IsRoot => Note == NoteProperNames.ToNoteName(KeySignature.NoteName);

        /// <summary>
        /// Keys spelled with an accidental get no letter on their label.
        /// </summary>
        public bool ShowNoteName => NoteProperNames.ToAccidental(ProperName) == AccidentalSymbol.None;
        /// <summary>
        /// Only C keys show the octave number.
        /// </summary>
        public bool ShowOctave => Note == NoteName.C;
        public int OctaveNum { get; }

        private readonly Label _label;

        public bool IsHighlighted
        {
            get => Root.ClassListContains(HighlightClass);
            set => VisualElements.SetActiveClass(Root, value, HighlightClass);
        }

        public VirtualNoteController(IZContext context, Button root, KeySignature key, NoteName name,
                                     NoteProperName properName,
                                     int octaveNum) : base(context, root)
        {
            Note = name;
            ProperName = properName;
            OctaveNum = octaveNum;
            // Looks up the label named after the note, so the C key uses "CLabel".
            _label = Q<Label>($"{name}Label");

            // Replaces the properName passed to the constructor with the scale's spelling for this
            // note, then renders the label.
            SetCurrentKeySignature(key);

            // The root class is set once here, because the key signature is changed only through
            // the private SetCurrentKeySignature, which the constructor calls.
            VisualElements.SetActiveClass(Root, IsRoot, RootClass);
        }

        private static readonly string HighlightClass = "highlightedKey";

        private static readonly string RootClass = "rootKey";

        private void SetCurrentKeySignature(KeySignature keySig)
        {
            KeySignature = keySig;
            ProperName = keySig.Scale.GetNoteProperName(Note);
            RenderData();
        }

        public override void RenderData()
        {
            // Builds the accidental text, a line break and the bold letter, with Trim removing the
            // break when the accidental text is blank. The octave number follows, and the parts
            // are joined with no separator, so C in octave 4 renders as a bold C followed by 4.
            _label.text =
                String.Join("",
                            new[]
                            {
                                ShowNoteName
                                    ? ($"{NoteProperNames.ToAccidentalUnicode(ProperName)}\n<b>{NoteProperNames.ToNoteLetter(ProperName)}</b>")
                                   .Trim()
                                    : null,
                                ShowOctave
                                    ? $"{OctaveNum}"
                                    : null
                            }.Where(s => s != null));
        }
    }
}
