/*
 * Displays the answer panel after a chordle chunk is revealed. It shows the chord's name with its
 * inversion or incomplete marker, and one note element per distinct note name played, split by
 * staff into right-hand and left-hand rows. The completeness and breakage flags are computed once
 * in the constructor from the chunk's marks. OnComplete shows the panel and suspends its caller
 * until the next button sets IsNextPressed, then hides the panel again.
 */
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Sounds.Notes;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle
{
    /// <summary>
    /// Handles showing the final chunk after revealing it.
    /// </summary>
    public class RevealController : TuneUiController
    {
        private readonly ScoreChunk _chunk;
        private readonly ChordleAttempt _attempt;
        private readonly Label _chordName;
        private readonly Label _inversionName;
        private readonly Label _leftHand;
        private readonly VisualElement _chordNotesContainer;
        private readonly VisualElement _leftHandNotesContainer;
        private readonly VisualElement _rightHandNotesContainer;
        private readonly VisualTreeAsset _noteTemplate;
        private readonly Button _nextButton;
        /// <summary>
        /// Controllers for right-hand notes (staff 0). The secondary list holds the notes of all
        /// other staves.
        /// </summary>
        private readonly List<RevealChordController> _primaryNoteControllers = new List<RevealChordController>();
        private readonly List<RevealChordController> _secondaryNoteControllers = new List<RevealChordController>();

        public Chord Chord { get; }
        private List<RevealChordController> BassRootNotes
        {
            get => _primaryNoteControllers.Where(n => n.HasSecondary && n.Pitch.NoteName == _chunk.BassNote?.ToNoteName()).ToList();
        }
        
        private bool IsBroken { get; }
        private bool IsIncomplete { get; }

        public RevealController(ScoreChunk chunk, ChordleAttempt attempt, VisualElement root, VisualTreeAsset noteTemplate) : base(chunk.Context, root)
        {
            _chunk = chunk;
            _attempt = attempt;
            _noteTemplate = noteTemplate;
            Chord = chunk.ChordleChord;

            // any integer less than the number of notes should consider the chord broken (wrong inversion)
            var noteNames = chunk.Marks.SelectMany(m => m.PlayedNotes).Select(n => n.Pitch.NoteName).ToList();
            // For a triad this gives 2, so the chunk counts as broken only if every mark played
            // fewer than 2 notes. With no chord the value is -1, so the chunk is never broken
            // unless there are no marks.
            var noteCount = (Chord?.Notes.Count ?? 0) - 1;
            IsBroken = chunk.Marks.All(m => m.PlayedNotes.Count < noteCount);
            // Incomplete when any chord note name is missing from the played notes. With no chord
            // it is false.
            IsIncomplete = !(Chord?.Notes.All(n => noteNames.Contains(n.ToNoteName())) ?? true);
            
            _chordName = Q<Label>("chordName");
            _inversionName = Q<Label>("inversionName");
            _leftHand = Q<Label>("leftHand");
            _chordNotesContainer = Q<VisualElement>("chordNotes");
            _leftHandNotesContainer = Q<VisualElement>("leftHandNotes");
            _rightHandNotesContainer = Q<VisualElement>("rightHandNotes");
            _nextButton = Q<Button>("nextButton");

            _nextButton.clicked += DoNext;

            // hide it initially
            VisualElements.SetDisplayHidden(Root, true);
        }

        /// <summary>
        /// Instantiates one template per pitch and adds it to the primary or secondary list and to
        /// the matching hand row.
        /// </summary>
        private void LoadNotePitches(bool primary, params NotePitch[] pitches)
        {
            var list = primary ? _primaryNoteControllers : _secondaryNoteControllers;
            var container = primary ? _rightHandNotesContainer : _leftHandNotesContainer;
            foreach (var pitch in pitches)
            {
                var noteEl = _noteTemplate.Instantiate().contentContainer;
                list.Add(AddController(new RevealChordController(_chunk, _attempt, pitch, noteEl, primary)));
                container.Add(noteEl);
            }
                
            // hide the hand if there are no notes for it
            VisualElements.SetDisplayHidden(container, !pitches.Any());
        }
        
        private void LoadChordNotes()
        {
            // Clearing both rows and lists first lets RenderData run repeatedly without
            // duplicating notes.
            VisualElements.RemoveAllChildren(_rightHandNotesContainer);
            _primaryNoteControllers.Clear();
            
            VisualElements.RemoveAllChildren(_leftHandNotesContainer);
            _secondaryNoteControllers.Clear();

            var notes = _chunk.Marks.SelectMany(m => m.PlayedNotes).ToList();
            // Sorting by beat first makes the grouping below keep each note name's earliest-played
            // pitch. For example, C4 on beat 1 and C5 on beat 3 give one C, shown as C4.
            notes.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
            var pNotes = notes.Where(n => n.MarkMeasureStaffId == 0).ToList();
            var sNotes = notes.Where(n => n.MarkMeasureStaffId != 0).ToList();
            
            LoadNotePitches(true, pNotes.GroupBy(n => n.Pitch.NoteName).Select(g => g.First().Pitch).ToArray());
            LoadNotePitches(false, sNotes.GroupBy(n => n.Pitch.NoteName).Select(g => g.First().Pitch).ToArray());

            // The root-note line is always present, so the label shows only when the key-signature
            // warning is added.
            var warnings = new List<string>() { "Purple notes are the root note" };

            if (_primaryNoteControllers.Any(n => !n.IsWithinScale) || _secondaryNoteControllers.Any(n => !n.IsWithinScale))
            {
                warnings.Add("Yellow notes are not in the key signature");
            }

            _leftHand.text = string.Join("\n", warnings);
            VisualElements.SetDisplayHidden(_leftHand, warnings.Count < 2);
        }
        
        private bool IsNextPressed { get; set; }
        public bool IsShowingComplete { get; set; }
        
        public void DoNext()
        {
            // Clicks outside OnComplete are ignored, so an early click cannot end a later wait.
            if (!IsShowingComplete) return;
            Log.Information($"[CHORDLE] NEXT!");
            IsNextPressed = true;
        }

        public async UniTask OnComplete()
        {
            Log.Information($"[CHORDLE] playing completion...");
            
            VisualElements.SetDisplayHidden(Root, false);
            IsShowingComplete = true;
            // Reset before waiting so a stale press cannot end this wait at once.
            IsNextPressed = false;

            // Polls each frame until DoNext runs.
            await UniTask.WaitUntil(() => IsNextPressed);
            VisualElements.SetDisplayHidden(Root, true);
            IsNextPressed = false;
            IsShowingComplete = false;
            Log.Information($"[CHORDLE] played completion...");
        }

        public override void RenderData()
        {
            if (Chord == null)
            {
                // Without a chord, the chunk's harmony name is shown and the inversion label is
                // hidden.
                _chordName.text = $"{_chunk.GetHarmonyChordName("/")} Section";
                VisualElements.SetDisplayHidden(_inversionName, true);
            }
            else
            {
                _chordName.text = Chord.ToString().Replace(" Triad", "") + " Section";
                var inverseName = "";
                var incompleteName = IsIncomplete ? "Incomplete" : "";
                if (Chord.Inversion != 0)
                {
                    // Inversion is shown one-based: a value of 1 reads (Inversion 2).
                    inverseName = " (Inversion " + (Chord.Inversion + 1) + ")";
                } 
                else if (IsBroken)
                {
                    // Broken is only labelled together with incomplete. A broken but complete root
                    // position leaves the label empty.
                    incompleteName = IsIncomplete ? "Broken & Incomplete" : "";
                }
                _inversionName.text = (incompleteName + inverseName).Trim(); 
                VisualElements.SetDisplayHidden(_inversionName, _inversionName.text.Length <= 0);
            }
            LoadChordNotes();
        }

        public override void Dispose()
        {
            base.Dispose();
            // Unsubscribes the click handler registered in the constructor.
            _nextButton.clicked -= DoNext;
        }
    }
}
