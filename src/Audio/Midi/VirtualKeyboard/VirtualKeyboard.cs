/*
 * Provides two virtual keyboards. The first is built from sprites: VirtualKeyBehaviour keys raise
 * note events on mouse clicks, and VirtualKeyboardBehaviour spawns a row of octaves and highlights
 * keys by semitone number. The second is a UI Toolkit controller that wraps five named octave
 * elements. Its ShowNotes sets the lowest octave from the given pitches and rebuilds the octave
 * controllers for the key signature. It then shows only as many octaves as the pitches span and
 * highlights the matching notes in each.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Audio.Midi.VirtualKeyboard
{
    /// <summary>
    /// These attributes guarantee the GetComponent calls in Awake find both components.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    [RequireComponent(typeof(BoxCollider2D))]
    public class VirtualKeyBehaviour : TuneBehaviour
    {
        [SerializeField] private Sprite _pressedNoteSprite;
        [SerializeField] private Sprite _releasedNoteSprite;
        /// <summary>
        /// Set in the inspector; combined with OctaveNum it gives Pitch.
        /// </summary>
        public NoteName note;
        private BoxCollider2D _collider;
        private bool _isHighlighted;

        private bool _isPressed;
        private SpriteRenderer _spriteRenderer;

        /// <summary>
        /// Pushed down by the owning octave's OctaveNum setter.
        /// </summary>
        public ushort OctaveNum { get; set; }

        public NotePitch Pitch => NotePitch.FromNoteName(note, OctaveNum);
        public bool IsHighlighted
        {
            get => _isHighlighted;
            set
            {
                _isHighlighted = value;
                // Uses the renderer cached in Awake, so it must not be set before Awake has run.
                _spriteRenderer.color = value ? Color.yellow : Color.white;
            }
        }

        public bool IsPressed
        {
            get => _isPressed;
            set
            {
                _isPressed = value;
                // The mouse handlers below only raise events; they do not change this flag.
                _spriteRenderer.sprite = value ? _pressedNoteSprite : _releasedNoteSprite;
            }
        }

        public bool IsInteractable
        {
            get => _collider.enabled;
            // Disabling the collider stops OnMouseDown and OnMouseUp, because Unity's mouse
            // callbacks need a collider.
            set => _collider.enabled = value;
        }

        public readonly UnityEvent<NoteName> Pressed = new UnityEvent<NoteName>();
        public readonly UnityEvent<NoteName> Released = new UnityEvent<NoteName>();

        private void Awake()
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
            _collider = GetComponent<BoxCollider2D>();
        }

        private void OnMouseDown()
        {
            // Reports only the note name; the owning octave adds the octave number.
            Pressed.Invoke(note);
        }

        private void OnMouseUp()
        {
            Released.Invoke(note);
        }
    }

    public class VirtualKeyboardBehaviour : TuneBehaviour
    {
        [SerializeField] private VirtualOctaveBehaviour _octavePrefab;

        /// <summary>
        /// An empty call hides the keyboard. Keys are matched by semitone number, not by name,
        /// across every spawned octave.
        /// </summary>
        public void ShowNotes(params NotePitch[] pitches)
        {
            gameObject.SetActive(pitches.Any());

            List<short> nums = pitches.Select(p => p.ToSemitoneNumber())
                                      .ToList();

            foreach (VirtualOctaveBehaviour oct in Octaves)
            {
                foreach (VirtualKeyBehaviour key in oct.keys)
                {
                    key.IsHighlighted = nums.Contains(key.Pitch.ToSemitoneNumber());
                }
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void Awake()
        {
            // Spawning in Awake fills Octaves before any ShowNotes call.
            SpawnOctaves();
        }

        public List<VirtualOctaveBehaviour> Octaves { get; } = new List<VirtualOctaveBehaviour>();
        public readonly UnityEvent<NotePitch> Pressed = new UnityEvent<NotePitch>();
        public readonly UnityEvent<NotePitch> Released = new UnityEvent<NotePitch>();

        /// <summary>
        /// Creates one octave for each number from Octave.Lowest to Octave.Highest inclusive, each
        /// placed 3.15 units right of the previous one, so the third octave sits at x = 6.30.
        /// </summary>
        private void SpawnOctaves()
        {
            var highest = Octave.Highest.Number;
            var pos = Vector3.zero;
            for (var i = Octave.Lowest.Number; i <= highest; i++)
            {
                var oct = Instantiate(_octavePrefab, pos,
                                      Quaternion.identity, transform);
                // The local position is set explicitly so the offsets stay relative to the
                // keyboard's own transform.
                oct.transform.localPosition = pos;
                oct.name = $"Octave_{i}";
                // This assignment also sets OctaveNum on every key in the octave.
                oct.OctaveNum = (ushort)i;
                Octaves.Add(oct);
                pos.x += 3.15f;
            }
        }
    }

    public class VirtualKeyboardController : TuneUiController
    {
        public KeySignature KeySignature { get; private set; } =
            new KeySignature(NoteProperName.C, SongKeyMode.Major);
        public List<VirtualOctaveController> Octaves { get; } = new List<VirtualOctaveController>();

        /// <summary>
        /// Matches the element names octave1 to octave5 queried in LoadOctaves.
        /// </summary>
        private const int NumOctaves = 5;

        public VirtualKeyboardController(IZContext context, VisualElement root) : base(context, root)
        {
            // The keyboard starts hidden until ShowNotes is called.
            Hide();
        }

        public int OctaveMin { get; private set; }

        public void ShowNotes(KeySignature key, params NotePitch[] pitches)
        {
            // For example, pitches in octaves 3 and 4 give OctaveMin 3 and size 4 - 3 + 1 = 2.
            // Controllers are built for octaves 3 to 7, indices 0 and 1 are shown, and indices 2
            // to 4 are hidden. No pitches gives OctaveMin 0 and size 1, which shows one octave
            // with nothing highlighted.
            OctaveMin = pitches.Any()
                            ? pitches.Min(p => p.OctaveNum)
                            : 0;
            KeySignature = key;
            // This must run after OctaveMin and KeySignature are set, because the new controllers
            // read both.
            LoadOctaves();

            int size = (pitches.Any()
                            ? pitches.Max(p => p.OctaveNum)
                            : 0) - OctaveMin + 1;
            // Only a warning is logged; pitches in octaves past the fifth element are simply not
            // shown.
            if (size > Octaves.Count)
            {
                ZContexts.Warning(Log, "[KEYBOARD] octave range {size} > {cur}", size, Octaves.Count);
            }

            for (int i = 0; i < Octaves.Count; i++)
            {
                if (i >= size)
                {
                    Octaves[i].Root.style.display = DisplayStyle.None;
                }
                else
                {
                    Octaves[i].Root.style.display = DisplayStyle.Flex;

                    Octaves[i]
                       .SetHighlightedNotes(pitches.Where(p => p.OctaveNum == i + OctaveMin)
                                                   .Select(p => p.NoteName)
                                                   .ToArray());
                }
            }
        }

        public void Hide()
        {
            IsVisible = false;
        }

        /// <summary>
        /// Every ShowNotes call throws away the old controllers and builds new ones over the same
        /// elements.
        /// </summary>
        private void LoadOctaves()
        {
            Octaves.Clear();
            for (var i = 0; i < NumOctaves; i++)
            {
                Octaves.Add(new VirtualOctaveController(Context,
                                                        Q<VisualElement>($"octave{i + 1}"),
                                                        KeySignature,
                                                        OctaveMin + i));
            }
        }
    }
}
