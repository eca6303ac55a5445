/*
 * Groups the key behaviours of one octave. It keeps their octave number in step, turns their
 * note-name events into pitch events, and reads or sets highlighting by note name.
 */
using System.Collections.Generic;
using System.Linq;
using Lib.Behaviours;
using Veldetro.Core.Sounds.Notes;
using UnityEngine;
using UnityEngine.Events;

namespace Audio.Midi.VirtualKeyboard
{
    public class VirtualOctaveBehaviour : TuneBehaviour
    {
        /// <summary>
        /// Filled in the inspector; Awake subscribes only to the keys present at that time.
        /// </summary>
        public VirtualKeyBehaviour[] keys = new VirtualKeyBehaviour[0];
        private ushort _octave;

        public ushort OctaveNum
        {
            get => _octave;
            set
            {
                // Pushing the value to every key keeps each key's Pitch in the same octave as this
                // group.
                _octave = value;
                foreach (VirtualKeyBehaviour key in keys)
                {
                    key.OctaveNum = value;
                }
            }
        }

        private void Awake()
        {
            foreach (VirtualKeyBehaviour virtualKeyBehaviour in keys)
            {
                virtualKeyBehaviour.Pressed.AddListener(OnPressed);
                virtualKeyBehaviour.Released.AddListener(OnReleased);
            }
        }

        private void OnPressed(NoteName note)
        {
            // The pitch uses OctaveNum as it is at press time.
            Pressed.Invoke(NotePitch.FromNoteName(note, OctaveNum));
        }

        private void OnReleased(NoteName note)
        {
            Released.Invoke(NotePitch.FromNoteName(note, OctaveNum));
        }

        public readonly UnityEvent<NotePitch> Pressed = new UnityEvent<NotePitch>();
        public readonly UnityEvent<NotePitch> Released = new UnityEvent<NotePitch>();

        public List<NoteName> HighlightedNotes
        {
            get => keys.Where(k => k.IsHighlighted)
                       .Select(k => k.note)
                       .ToList();
            set
            {
                // Highlights exactly the keys whose note is in the list and clears all others, so
                // an empty list clears the octave.
                foreach (VirtualKeyBehaviour key in keys)
                {
                    key.IsHighlighted = value.Contains(key.note);
                }
            }
        }
    }
}
