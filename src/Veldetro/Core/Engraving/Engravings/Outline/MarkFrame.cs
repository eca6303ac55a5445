/*
 * Lays out one mark (its notes, grace notes, ornaments, articulations, fingerings and chord name)
 * for engraving. The constructor sorts note frames, builds annotation frames, takes the stem end
 * from the outline, stacks annotations vertically, staggers notes a step apart, collects ledger
 * lines, and derives the left and right bearings. ComputeAnnotationPositions is public and
 * recomputes every vertical edge from scratch, so it can be rerun after StemActualY is changed.
 * The voice offsets read PriorVoices and FollowingVoices, which callers fill after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Engraving.Engravings.Utils;
using Accidental = Veldetro.Core.Songs.Scores.Notations.AccidentalSymbol;

namespace Veldetro.Core.Engraving.Engravings.Outline
{
    // a mark with accidentals, ornaments, etc
    internal class MarkFrame
    {

        /// <summary>
        /// Supplies Options and the initial stem end Y.
        /// </summary>
        private readonly ScoreOutline _outline;

        public string Uuid { get; }

        public MeasureFrame MeasureFrame { get; }

        public MusicClef Clef { get; }

        public Mark Mark { get; set; }

        public List<MarkFrame> PriorVoices { get; } = new List<MarkFrame>();

        public List<MarkFrame> FollowingVoices { get; } = new List<MarkFrame>();

        public List<NoteFrame> NoteFrames { get; } = new List<NoteFrame>();

        public List<MarkAnnotationFrame> AnnotationFrames { get; } = new List<MarkAnnotationFrame>();

        public float AnnotationPad => Options.AnnotationPad;

        public bool NotesOverlap { get; private set; }

        public bool NotesOffsetLeft { get; private set; }

        public bool NotesOffsetRight { get; private set; }

        public bool IsFirstInMeasure { get; }

        public int DotCount { get; private set; }

        public bool HasAccidental { get; private set; }

        public bool OverlappingAccidental { get; private set; }

        public bool HasBeamToRight { get; private set; }

        public bool StartsWithRest { get; private set; }

        public int NoteCount { get; private set; }

        public float LeftBearing { get; private set; }

        public float LeftNote { get; private set; }

        public float LeftAnnotations { get; private set; }

        public float LeftGrace { get; private set; }

        public float LeftClef { get; private set; }

        public float RightBearing { get; private set; }

        public float Width { get; private set; }

        public float TotalWidth => LeftBearing + Width + RightBearing;

        /// <summary>
        /// A voice with at least one non-rest note shifts neighbours by its note-head width; an
        /// all-rest voice, or one with no notes at all (All is true on empty), shifts them by 0.
        /// </summary>
        private float VoiceOffset => !Mark.Notes.All(n => n.Flags.HasFlag(NoteFlag.Rest)) ? Width : 0;

        /// <summary>
        /// Two voices collide when any pair of their note steps differs by less than 8. For
        /// example, steps 4 and 11 differ by 7 and overlap, while 4 and 12 do not.
        /// </summary>
        private bool IsOverlappingVoice(MarkFrame other)
        {
            var localSteps = NoteFrames.Select(n => n.Steps).ToList();
            var otherSteps = other.NoteFrames.Select(n => n.Steps).ToList();
            foreach (var step in localSteps)
                foreach (var otherStep in otherSteps)
                    if (Math.Abs(step - otherStep) < 8)
                        return true;

            return false;
        }

        /// <summary>
        /// The lambda sums each overlapping voice's own offset, so rest-only voices add nothing.
        /// </summary>
        public float VoiceLeftOffset => PriorVoices.Where(IsOverlappingVoice).Sum(v => v.VoiceOffset);

        /// <summary>
        /// Same rule as VoiceLeftOffset, applied to the voices that follow this one.
        /// </summary>
        public float VoiceRightOffset => FollowingVoices.Where(IsOverlappingVoice).Sum(v => v.VoiceOffset);

        internal EngravingOptions Options => _outline.Options;

        public float XPosition { get; set; }

        public bool AnnotateBelow { get; }

        public BeamFrame Beams { get; set; }

        public MarkFrame LastBeamMark { get; set; }

        public MarkFrame NextBeamMark { get; set; }

        public bool HasStem { get; }

        public bool IsStemDown { get; }

        public IHarmony? HarmonicChange { get; }

        public float NoteTop { get; private set; }

        public float NoteBottom { get; private set; }

        public float NoteTopEdge { get; private set; }

        public float NoteBottomEdge { get; private set; }

        public float AnnotationTopEdge { get; private set; }

        public float AnnotationBottomEdge { get; private set; }

        public float TopEdge { get; private set; }

        public float BottomEdge { get; private set; }

        public float StemTargetY { get; }

        public float StemActualY { get; set; }

        public HashSet<int> LedgerLines { get; } = new HashSet<int>();

        public MarkFrame(ScoreOutline outline, MeasureFrame measure, Mark mark, ScoreTempo tempo, MusicClef clef, ScoreChunk? harmonicChange)
        {
            Uuid         =  mark.GetScoreUuid();
            _outline         =  outline;
            // A mark on the measure's starting beat skips the mid-measure clef width in LeftClef.
            IsFirstInMeasure = mark.BeatNumber == measure.Measure.BeatNumber;
            MeasureFrame     = measure;
            Mark     = mark;
            Clef     = clef;
            HasStem  = Mark.HasStem;
            IsStemDown  = Mark.IsStemDown;
            HarmonicChange = harmonicChange;

            List<Note> remainingNotes = Mark.Notes.ToList();
            // add the notes correctly
            List<Note> graceNotes = remainingNotes.Where(n => NoteFlags.IsGraceNote(n.Flags)).ToList();
            // The grace notes are walked in reverse. chordStep starts at 1 and only advances after
            // a note not flagged Chord, so a Chord-flagged note shares its step with the next
            // note. For example, reversed [A(chord), B, C] gives A=1, B=1, C=2. Main notes get 0.
            graceNotes.Reverse();
            int chordStep = 1;
            foreach (Note note in graceNotes)
            {
                remainingNotes.Remove(note);

                NoteFrames.Add(new NoteFrame(outline, this, note, chordStep));
                if (!note.Flags.HasFlag(NoteFlag.Chord)) chordStep++;
            }
            foreach (Note note in remainingNotes)
            {
                NoteFrames.Add(new NoteFrame(outline, this, note, 0));
            }
            // After sorting by ascending Steps, First() is the lowest note and Last() the highest,
            // which ComputeAnnotationPositions relies on.
            NoteFrames.Sort((a, b) => a.Steps.CompareTo(b.Steps));

            AnnotateBelow = mark.MeasureStaffId != 0;
            // Staff 0 gets false, and every other staff gets true.
            var below = AnnotateBelow;
            // Annotations stack outward in the order they are added here, so earlier entries sit
            // nearer the notes.
            if (Mark.HasOrnament(OrnamentType.TrillMark)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Trill,            below));
            if (Mark.HasOrnament(OrnamentType.Shake)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tr,              below));
            if (Mark.HasOrnament(OrnamentType.WavyLine)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tr,          below));
            if (Mark.HasOrnament(OrnamentType.Turn)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Grupetto,         below));
            if (Mark.HasOrnament(OrnamentType.DelayedTurn)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Grupetto, below).WithRightJustify());
            if (Mark.HasOrnament(OrnamentType.InvertedTurn)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Grupetto, below, true));
            if (Mark.HasOrnament(OrnamentType.DelayedInvertedTurn)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Grupetto, below, true).WithRightJustify());
            if (Mark.HasOrnament(OrnamentType.Mordent)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.MordentUpper,    below));
            if (Mark.HasOrnament(OrnamentType.InvertedMordent)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.MordentLower,    below));
            // Staff-aligned annotations are placed beside the stem (see
            // ComputeAnnotationPositions) rather than stacked, and they do not push the edges
            // outward.
            if (Mark.HasOrnament(OrnamentType.Tremolo)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tremolo,              below).WithStaffAlign());
            if (Mark.HasArticulation(ArticulationSymbol.StrongAccentUp)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.StrongAccentUp, below));
            if (Mark.HasArticulation(ArticulationSymbol.StrongAccentDown)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.StrongAccentUp, below, false, true));
            if (Mark.Flags.HasFlag(MarkFlag.Fermata)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Fermata, below));
            if (Mark.Flags.HasFlag(MarkFlag.FermataInverted)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Fermata, below, false, true));
            if (Mark.HasArticulation(ArticulationSymbol.Staccato)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.NoteDot, below));
            if (Mark.HasArticulation(ArticulationSymbol.Accent)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Accent, below));
            if (Mark.HasArticulation(ArticulationSymbol.Stress)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Accent, below));
            if (Mark.HasArticulation(ArticulationSymbol.UnStress)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Accent, below, true));
            if (Mark.HasArticulation(ArticulationSymbol.SoftAccent)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Accent, below));
            if (Mark.HasArticulation(ArticulationSymbol.Staccatissimo)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Staccatissimo, below));
            if (Mark.HasArticulation(ArticulationSymbol.Spiccato)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Staccatissimo, below));
            if (Mark.HasArticulation(ArticulationSymbol.Tenuto)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tenuto,           below));
            if (Mark.HasArticulation(ArticulationSymbol.DetachedLegato))
            {
                // The dot is added before the tenuto, so it sits nearer the notes.
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.NoteDot, below));
                AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Tenuto, below));
            }
            if (Mark.HasArticulation(ArticulationSymbol.BreathMark)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Breath, below));
            if (Mark.HasArticulation(ArticulationSymbol.Caesura)) AnnotationFrames.Add(new MarkAnnotationFrame(this, GlyphName.Caesura, below));

            // There is one entry per note with a positive fingering, kept in the order of
            // Mark.Notes.
            var fingers = Mark.Notes.Where(n => n.Fingering > 0).Select(n => n.Fingering).ToList();
            var leftMargin = Options.GlyphNoteSize.Width;
            foreach (FingerNumber finger in fingers)
            {
                // Each number is centred over the note-head width with a small padding. A
                // fingering that maps to no integer prints "?".
                AnnotationFrames.Add(new MarkAnnotationFrame(this, FingerNumbers.ToFingerInt(finger)?.ToString() ?? "?", 100 * Options.Scale, below, 
                    EngravingFontFace.Bold | EngravingFontFace.Italic)
                    .WithPadding(8 * Options.Scale)
                    .Center(leftMargin));
            }
            // Last() is the final fingering at this point. Only it gets the standard annotation
            // pad, so the numbers stack tightly with a wider gap before the next entry.
            if (fingers.Any()) AnnotationFrames.Last().WithPadding(Options.AnnotationPad);

            // The chord name goes only on staff 0, where AnnotateBelow is false, so it always
            // stacks above. Added last, it is the outermost annotation.
            if (HarmonicChange != null && Mark.MeasureStaffId == 0)
            {
                AnnotationFrames.Add(new MarkAnnotationFrame(this, Harmonies.GetHarmonyChordName(HarmonicChange, "/"), 120 * Options.Scale, below, EngravingFontFace.Music)
                    .Center(leftMargin));
            }

            // Both values start equal. StemActualY may later be changed, while StemTargetY keeps
            // the outline's value.
            StemTargetY = StemActualY = outline.GetStemEndY(Mark);

            // compute annotations
            ComputeAnnotationPositions();

            // compute several things:
            //  whether notes overlap
            //  whether notes are offset off the side
            //  align ledger lines
            bool stemDown = IsStemDown;
            // Grace notes never take part in staggering.
            var staggeredNotes = NoteFrames.Where(n => !NoteFlags.IsGraceNote(n.Note.Flags)).ToList();
            if (staggeredNotes.Count > 1)
            {
                // offset the note going away from the stem
                if (stemDown)
                    staggeredNotes.Sort((a, b) => b.Steps.CompareTo(a.Steps));
                else
                    staggeredNotes.Sort((a, b) => a.Steps.CompareTo(b.Steps));

                bool prev = false;
                // Notes one step or less apart are pushed to the side: left when the stem is down,
                // right when it is up. prev alternates, so in a run of seconds every other note
                // moves. For example, with the stem up and steps 0,1,2, step 1 moves right while 0
                // and 2 stay.
                for (int i = 1; i < staggeredNotes.Count; i++)
                {
                    if (Math.Abs(staggeredNotes[i].Steps - staggeredNotes[i - 1].Steps) <= 1)
                    {
                        NotesOverlap     = true;
                        NotesOffsetLeft  = stemDown;
                        if (!prev)
                        {
                            if (stemDown)
                            {
                                staggeredNotes[i].OffsetLeft = true;
                                NotesOffsetLeft            = true;
                            }
                            else
                            {
                                staggeredNotes[i].OffsetRight = true;
                                NotesOffsetRight              = true;
                            }
                            prev = true;
                        }
                        else
                        {
                            prev = false;
                        }
                        // When both notes of a close pair carry accidentals, the index picks the
                        // lower-step note in both sort directions (i when sorted descending, i-1
                        // when ascending) to get the extra accidental column.
                        if (staggeredNotes[i].Note.Accidental != Accidental.None && staggeredNotes[i-1].Note.Accidental != Accidental.None)
                        {
                            OverlappingAccidental = true;
                            staggeredNotes[i + (stemDown ? 0 : -1)].OverlappingAccidental = true;
                        }
                    }
                    else prev = false;
                }
            }

            // Every frame computes its position, grace notes included. The HashSet merges ledger
            // lines shared by several chord notes.
            foreach (NoteFrame frame in NoteFrames)
            {
                frame.ComputePosition();
                foreach (var line in frame.StaffLineSteps) LedgerLines.Add(line);
            }

            // compute the total width
            int chords = graceNotes.Count(n => !n.Flags.HasFlag(NoteFlag.Chord));
            Width          = Options.GlyphNoteSize.Width;
            // The widest dot count among the notes sets the dots; a mark with no notes gets 0.
            DotCount       = Mark.Notes.Any() ? Mark.Notes.Max(n => new EngravedNoteLength(n.BeatDuration, tempo.Divisions).DotCount) : 0;
            HasAccidental  = Mark.Notes.Any(n => n.Accidental != Accidental.None);
            // A mark with null Beams has no beam to the right.
            HasBeamToRight = Mark.Beams?.HasFlag(BeamFlag.Begin, BeamFlag.Continue) ?? false;
            StartsWithRest = !Mark.HasNote;
            NoteCount = Mark.NoteCount;
            // The left bearing builds up in layers. LeftNote holds the displaced head plus one or
            // two accidental columns. LeftAnnotations always reserves an arpeggio width. LeftGrace
            // adds 1.5 acciaccatura widths per grace column, so 2 columns of width w add 3w.
            // LeftClef adds a clef width plus pad for a clef change that is not on the measure's
            // first beat.
            LeftNote        = (NotesOffsetLeft ? Options.GlyphNoteSize.Width : 0) + (HasAccidental ? Options.GlyphAccidentalSize.Width : 0) + (OverlappingAccidental ? Options.GlyphAccidentalSize.Width : 0);
            LeftAnnotations = LeftNote + GlyphNames.GetZSize(GlyphName.Arpeggio, Options.Scale).Width;
            LeftGrace       = LeftAnnotations + chords * GlyphNames.GetZSize(GlyphName.Acciacatura, Options.Scale).Width * 1.5f;
            LeftClef        = LeftGrace + (!IsFirstInMeasure && Mark.Clef != null ? GlyphNames.GetZSize(Mark.Clef.Sign.ToGlyphName(), Options.Scale).Width + Options.KeyClefPad : 0);
            LeftBearing     = LeftClef;
            // The right bearing holds one dot width per dot, plus a head width if any note was
            // pushed right.
            RightBearing    = DotCount * GlyphNames.GetZSize(GlyphName.NoteDot, Options.Scale).Width + (NotesOffsetRight ? Options.GlyphNoteSize.Width : 0);

            // Both bearings are floored at 20 * Scale. For example, at Scale 1 a mark with no dots
            // or offsets gets RightBearing 20.
            var min = 20 * Options.Scale;
            LeftBearing  = Math.Max(LeftBearing, min);
            RightBearing = Math.Max(RightBearing, min);
        }

        /// <summary>
        /// The top starts at the stem end for an up stem and otherwise at the highest note; the
        /// bottom is the mirror case. The edges are clamped so they never lie inside the staff
        /// band, which runs from MeasureHeightAboveBelow up to that value plus StavesHeight.
        /// NoteFrames must be non-empty, because First() and Last() throw otherwise.
        /// </summary>
        public void ComputeAnnotationPositions()
        {
            // Compute how tall above/below annotations are stacked
            //  for example, the stem and the notes may end above
            //  the edge of the second/fourth staff lines. And then there might
            //  be annotations above one of the notes too - so we can't just use the first note and the last note

            if (HasStem && !IsStemDown) NoteTop = StemActualY;
            else NoteTop = NoteFrames.Last().NoteTop;
            NoteTopEdge = Math.Max(NoteTop, Options.MeasureHeightAboveBelow + Options.StavesHeight);

            if (HasStem && IsStemDown) NoteBottom = StemActualY;
            else NoteBottom = NoteFrames.First().NoteBottom;
            NoteBottomEdge = Math.Min(NoteBottom, Options.MeasureHeightAboveBelow);

            // Starting from the pad beyond each edge resets the stacks, so a repeated call does
            // not accumulate.
            AnnotationBottomEdge = NoteBottomEdge - AnnotationPad;
            AnnotationTopEdge = NoteTopEdge + AnnotationPad;
            foreach (MarkAnnotationFrame annotation in AnnotationFrames)
            {
                if (annotation.StaffAlign)
                {
                    // staff align is used for tremolos
                    // for now, they are aligned to the middle of the stem
                    // (and it is down outside the right of the note)
                    annotation.Rect.Y = IsStemDown
                        ? (NoteFrames.First().NoteBottom + StemActualY) / 2f
                        : (NoteFrames.Last().NoteTop + StemActualY) / 2f;
                    // A tremolo is centred vertically between the outer note and the stem end.
                    // Horizontally it is centred on the right edge of the head for a down stem and
                    // on x = 0 for an up stem.
                    annotation.Rect.X = (IsStemDown ? Options.GlyphNoteSize.Width : 0) - annotation.Rect.Width / 2 + annotation.XOffset;
                }
                else if (annotation.Below)
                {
                    // Rect.Y is the glyph's lower edge in both branches. For example, if the
                    // bottom edge is 10, height 4 and padding 2, then Y = 6 and the edge becomes
                    // 4. Above, an edge of 50 gives Y = 50 and a new edge of 56.
                    AnnotationBottomEdge -= annotation.Rect.Height;
                    annotation.Rect.Y = AnnotationBottomEdge;
                    AnnotationBottomEdge -= annotation.Padding;
                    annotation.Rect.X = annotation.XOffset;
                }
                else
                {
                    annotation.Rect.Y = AnnotationTopEdge;
                    AnnotationTopEdge += annotation.Rect.Height + annotation.Padding;
                    annotation.Rect.X = annotation.XOffset;
                }
            }

            // The overall extent is whichever reaches further, the annotation stack or the clamped
            // note edges.
            TopEdge = Math.Max(AnnotationTopEdge, NoteTopEdge);
            BottomEdge = Math.Min(AnnotationBottomEdge, NoteBottomEdge);
        }

    }
}
