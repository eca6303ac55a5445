/*
 * Builds one VirtualNoteController for each note name from C up to NumNotes, finding each button
 * by the note's name. Each starts with a default spelling that is not a single sharp, which the
 * note controller then replaces with the key signature's spelling. SetHighlightedNotes then marks
 * notes by name.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;
using UnityEngine.UIElements;

namespace Audio.Midi.VirtualKeyboard
{
    public class VirtualOctaveController : TuneUiController
    {
        public int OctaveNum { get; }
        public KeySignature KeySignature { get; }

        public List<VirtualNoteController> Notes { get; } = new List<VirtualNoteController>();

        public VirtualOctaveController(IZContext context, VisualElement root, KeySignature key, int octaveNum) :
            base(context, root)
        {
            OctaveNum = octaveNum;
            KeySignature = key;

            for (var i = (int)NoteName.C; i < (int)NoteName.NumNotes; i++)
            {
                var name = (NoteName)i;

                // Takes the first possible spelling that is not a single sharp, so a note that can
                // be written either way starts with its non-sharp form.
                var defaultProper =
                    NoteNames.GetPossibleNoteProperNames(name)
                             .First(n => !NoteProperNames.IsSingleSharp(n));
                Button button = Q<Button>($"{name}");
                Notes.Add(new VirtualNoteController(context, button, key, name, defaultProper, octaveNum));
            }
        }

        /// <summary>
        /// Sets the exact highlight set: notes not listed are cleared, and an empty call clears
        /// every key.
        /// </summary>
        public void SetHighlightedNotes(params NoteName[] notes)
        {
            foreach (VirtualNoteController key in Notes)
            {
                key.IsHighlighted = notes.Contains(key.Note);
            }
        }
    }
}
