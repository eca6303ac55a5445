/*
 * Builds a ScoreOutline once from the score and options, and takes every position, size and frame
 * it draws from that outline. PrepareToGrade attaches an attempt's staff, measure, mark and note
 * grades; until it is called, everything is engraved without grades. Engrave walks staves, then
 * measures, then marks and spans, asks the engraver for a container or shape for each, and keeps
 * every non-null result under a shape id built from frame uuids. A later Engrave with the same ids
 * passes those results back. GetWorldPositionOfNote stands apart and only reads the outline.
 */
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Engraving.Engravings.Concepts;
using Veldetro.Core.Engraving.Engravings.Outline;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving;

/// <summary>
/// Lays a score out and draws it, a stretch of beats at a time, through the graded engraver it is
/// handed: a container for the score, each staff and each measure, and in them the staff lines,
/// barlines, clef, key and time signatures, notes, rests, stems, beams, ties and other spans. A
/// shape drawn again is handed what the engraver made of it before, with the grade it now shows.
/// </summary>
public class ScoreEngraver : LogicBase
{
    /// <summary>
    /// Shape id to whatever the engraver returned for it. Ids come from frame uuids plus fixed
    /// suffixes, so the same shape gets the same key on every call.
    /// </summary>
    private readonly Dictionary<string, object> _engraved = new();
    /// <summary>
    /// One container per mark frame, made in the constructor. PrepareToGrade only swaps their
    /// Grade, so a frame missing here gets a null grade in EngraveMark.
    /// </summary>
    private readonly Dictionary<MarkFrame, GradedMarkContainer> _markGrades = new();
    /// <summary>
    /// Null until PrepareToGrade; staff and measure grades are then null too.
    /// </summary>
    private GradedAttempt _attempt;

    internal ScoreOutline Outline { get; }
    private EngravingOptions Options => Outline.Options;
    private float Space => Options.StaffSpace;

    public ScoreEngraver(IZContext context, Score score, EngravingOptions options) : base(context)
    {
        Outline = new ScoreOutline(score, options);
        // Registers a grade container for every mark of every measure of every staff in the
        // outline.
        foreach (var mark in Outline.StaffFrames.SelectMany(s => s.MeasureFrames).SelectMany(m => m.MarkFrames))
            _markGrades[mark] = new GradedMarkContainer();
    }

    /// <summary>The attempt whose grades the marks and notes show from now on.</summary>
    public void PrepareToGrade(GradedAttempt attempt)
    {
        _attempt = attempt;
        var marks = new Dictionary<string, GradedMark>();
        // Indexes the attempt's marks by their expected mark's score uuid; a later mark with the
        // same uuid replaces an earlier one.
        foreach (var mark in attempt.AllMarks.Where(m => m.ExpectedMark != null)) marks[mark.ExpectedMark.GetScoreUuid()] = mark;
        // Every frame is reassigned, to its match or to null, so a previous attempt's grade does
        // not linger.
        foreach (var (frame, container) in _markGrades) container.Grade = marks.GetValueOrDefault(frame.Uuid);
    }

    /// <summary>
    /// Draws what starts in the range (a range of no beats draws its first beat): measures opening
    /// there with their lines and signatures, marks, beams ending there, and spans.
    /// </summary>
    public void Engrave(IGradedEngraver engraving, BeatRange range)
    {
        // The minimum always counts, even when it equals the maximum; other beats must lie
        // strictly between. A range of 4 to 8 takes beats 4 to 7, and a range of 4 to 4 takes beat
        // 4.
        bool In(long beat) => beat == range.Minimum || (beat > range.Minimum && beat < range.Maximum);
        var root = Container(engraving, EngravingStyle.Score, Outline.Score.Id ?? "score", new ZPoint(), new ZSize(Outline.Width, Outline.Height), null, null, null);
        foreach (var staff in Outline.StaffFrames)
        {
            // Matched by StaffIndex against the staff's Id.
            var staffGrade = _attempt?.Staves.FirstOrDefault(s => s.StaffIndex == staff.Staff.Id);
            var staffBox = Container(engraving, EngravingStyle.Staff, staff.Uuid, new ZPoint(0, staff.YPosition),
                new ZSize(Outline.Width, Options.MeasureHeight), null, root, staffGrade);
            // A measure that began before the range but overlaps it still gets its container, so
            // its marks can be drawn. Only measures starting in the range redraw their lines and
            // signatures.
            foreach (var measure in staff.MeasureFrames.Where(m => In(m.BeatNumber) || m.OverlapsWithBeatRange(range)))
            {
                var box = Container(engraving, EngravingStyle.Measure, measure.Uuid, new ZPoint(measure.X, 0), new ZSize(measure.Width, Options.MeasureHeight),
                    measure, staffBox, staffGrade?.GradedMeasures.FirstOrDefault(g => g.MeasureIndex == measure.Measure.Id));
                if (In(measure.BeatNumber)) EngraveMeasure(engraving, box, measure);
                foreach (var mark in measure.MarkFrames.Where(m => In(m.Mark.BeatNumber))) EngraveMark(engraving, box, measure, mark);
            }
            // Spans hang on the staff box, not a measure box, and are chosen by their start beat.
            foreach (var span in staff.SpanFrames.Where(s => In(s.BeatNumber))) EngraveSpan(engraving, staffBox, staff, span);
        }
    }

    /// <summary>
    /// Where a note of the pitch would be drawn at the beat (the lower-left of its head), on the
    /// staff that suits it best. Given a missed note's letter and its distance from the pitch, it
    /// is placed that far from the missed note.
    /// </summary>
    public ZPoint GetWorldPositionOfNote(long beatNumber, NotePitch pitch, int semitoneDistance = 0, NoteLetter? letter = null)
    {
        // Steps of the pitch on this staff's clef at the beat.
        int StepsOn(StaffFrame s)
        {
            var clef = s.Staff.GetClefAtBeat(beatNumber);
            if (letter == null)
            {
                // Without a letter, the pitch is spelled in the part's key at that beat.
                var note = pitch.ToNote(s.Staff.Part.GetKeySignature(beatNumber), beatNumber, 0);
                return clef.GetSteps(note.NoteLetter, note.NoteOctave);
            }
            var missed = pitch.ToSemitoneNumber() + semitoneDistance;
            // With a letter, that letter is placed in the missed semitone's octave (integer
            // division by 12), then moved back by the distance converted to steps. A distance of 2
            // semitones gives round(14/12) = 1 step.
            return clef.GetSteps(letter.Value, missed / 12) - (int)Math.Round(semitoneDistance * 7 / 12.0);
        }
        // Step 4 is the middle staff line, since lines sit at steps 0, 2, 4, 6 and 8. The staff
        // whose note lands nearest it wins, and on a tie the earlier staff in the outline wins.
        var staff = Outline.StaffFrames.OrderBy(s => Math.Abs(StepsOn(s) - 4)).FirstOrDefault();
        // With no staves there is nowhere to place the note.
        if (staff == null) return new ZPoint();
        // Half the head height is taken off, giving the head's lower-left.
        return new ZPoint(Outline.GetPositionOfBeat(beatNumber), staff.YPosition + Outline.GetStepY(StepsOn(staff)) - Options.GlyphNoteSize.Height / 2);
    }

    public override void Dispose()
    {
        _engraved.Clear();
        _markGrades.Clear();
        base.Dispose();
    }

    private void EngraveMeasure(IGradedEngraver e, IEngravedContainer box, MeasureFrame measure)
    {
        var id = measure.Uuid;
        // Five staff lines, at steps 0, 2, 4, 6 and 8.
        for (var i = 0; i < 5; i++) Line(e, box, $"{id}-line{i}", EngravingStyle.StaffLine, 0, Outline.GetStepY(2 * i), measure.Width, 0);
        // Barlines start at step 0 and span the staves' height.
        float bottom = Outline.GetStepY(0), height = Options.StavesHeight;
        // Only the first slice of a measure gets an opening barline.
        if (measure.MeasureSlice.Index == 0) Line(e, box, $"{id}-start", EngravingStyle.BarLine, 0, bottom, 0, height);
        Line(e, box, $"{id}-bar", EngravingStyle.BarLine, measure.Width, bottom, 0, height);
        var right = measure.Measure.BarStyleRight;
        // Heavy and doubled right styles add a second line half a staff space inside the right
        // edge.
        if ((right & (MeasureBarStyle.Heavy | MeasureBarStyle.LightSecond | MeasureBarStyle.HeavySecond)) != 0)
            Line(e, box, $"{id}-bar2", EngravingStyle.BarLine, measure.Width - Space / 2, bottom, 0, height);
        var dots = GlyphName.RepeatDots.GetZSize(Options.Scale);
        // Repeat dots are centred on step 4: a space inside the right edge here, and just after
        // the header on the left.
        if (right.HasFlag(MeasureBarStyle.Repeat))
            Glyph(e, box, $"{id}-repeat", EngravingStyle.BarLine, GlyphName.RepeatDots, measure.Width - Space, Outline.GetStepY(4) - dots.Height / 2, dots);
        if (measure.Measure.BarStyleLeft.HasFlag(MeasureBarStyle.Repeat))
            Glyph(e, box, $"{id}-repeat-left", EngravingStyle.BarLine, GlyphName.RepeatDots, measure.HeaderWidth, Outline.GetStepY(4) - dots.Height / 2, dots);

        // The clef, key and time signature follow one another; x advances past each one that is
        // drawn.
        var x = Options.KeyClefPad / 2;
        if (measure.ClefChange is { } clef)
        {
            var glyph = clef.Sign.ToGlyphName();
            // the box's bottom below the clef's line: a G clef's curl sits on its line
            var below = clef.Sign switch { ClefSign.Bass => 2.1f, ClefSign.Alto => 2f, ClefSign.Tab => 2.2f, ClefSign.Treble => 2.6f, _ => 1f };
            var line = clef.Line ?? (clef.Sign switch { ClefSign.Bass => 4, ClefSign.Treble => 2, _ => 3 });
            Glyph(e, box, $"{id}-clef", EngravingStyle.Clef, glyph, x, Outline.GetStepY((line - 1) * 2) - below * Space, glyph.GetZSize(Options.Scale));
            x += measure.ClefWidth;
        }
        // A key of no sharps or flats draws nothing and leaves x where it is.
        if (measure.KeyChange is { Fifths: not 0 } key)
        {
            // the sharps' and flats' places on a treble staff, moved down for bass and alto clefs
            var places = key.Fifths > 0 ? new[] { 8, 5, 9, 6, 3, 7, 4 } : new[] { 4, 7, 3, 6, 2, 5, 1 };
            // The shift uses the measure's clef in force, not only a clef change drawn here.
            var shift = measure.Clef.Sign switch { ClefSign.Bass => -2, ClefSign.Alto => -1, _ => 0 };
            var glyph = key.Fifths > 0 ? GlyphName.Sharp : GlyphName.Flat;
            var size = glyph.GetZSize(Options.Scale);
            for (var i = 0; i < Math.Abs(key.Fifths); i++)
                Glyph(e, box, $"{id}-key{i}", EngravingStyle.KeySignature, glyph, x + i * Options.GlyphAccidentalSize.Width,
                    Outline.GetStepY(places[i] + shift) - size.Height / 2, size);
            x += measure.KeyWidth;
        }
        if (measure.TimeChange is { } time)
        {
            var digit = GlyphName.TimeSig0.GetZSize(Options.Scale);
            string top = time.Numerator.ToString(), low = time.Denominator.ToString();
            // Both rows are centred in the width of the longer one. For 12/8 the width is two
            // digits, and the single 8 is moved in by half a digit.
            var width = Math.Max(top.Length, low.Length) * digit.Width;
            for (var i = 0; i < top.Length; i++)
                Glyph(e, box, $"{id}-time-n{i}", EngravingStyle.TimeSignature, GlyphNames.ToTimeSigGlyph(top[i]),
                    x + (width - top.Length * digit.Width) / 2 + i * digit.Width, Outline.GetStepY(4), digit);
            for (var i = 0; i < low.Length; i++)
                Glyph(e, box, $"{id}-time-d{i}", EngravingStyle.TimeSignature, GlyphNames.ToTimeSigGlyph(low[i]),
                    x + (width - low.Length * digit.Width) / 2 + i * digit.Width, Outline.GetStepY(0), digit);
        }
    }

    private void EngraveMark(IGradedEngraver e, IEngravedContainer box, MeasureFrame measure, MarkFrame mark)
    {
        // Mark positions are held for the whole score; shapes are placed relative to the measure
        // box.
        var x = mark.XPosition - measure.X;
        var noteWidth = Options.GlyphNoteSize.Width;
        var grade = _markGrades.GetValueOrDefault(mark)?.Grade;
        // A duration of at least 1 keeps the division below defined for marks with no length.
        var beats = Math.Max(1, mark.Mark.BeatDuration);
        // X distance per beat across the mark. A mark at beat 0 lasting 2 beats, whose end is 60
        // units further on, gives 30.
        var beatScale = (Outline.GetPositionOfBeat(mark.Mark.BeatNumber + beats) - Outline.GetPositionOfBeat(mark.Mark.BeatNumber)) / beats;
        foreach (var note in mark.NoteFrames)
        {
            var id = note.Note.GetScoreUuid();
            // A note's grade is found by the note's index in its mark's note list.
            var noteGrade = grade?.GradedNotes.FirstOrDefault(g => g.NoteIndex == mark.Mark.Notes.IndexOf(note.Note));
            // The note head is kept under the note's own score uuid; its accidental and dots add
            // suffixes to it.
            Remember(id, e.EngraveGlyph(Opts(box, id, note.IsRest ? EngravingStyle.Rest : EngravingStyle.Note,
                x + note.GlyphRect.X, note.GlyphRect.Y, note.GlyphRect.Size, noteGrade, beatScale), note.Glyph));
            if (note.AccidentalGlyph is { } accidental)
                Glyph(e, box, $"{id}-acc", EngravingStyle.Accidental, accidental, x + note.AccidentalRect.X, note.AccidentalRect.Y, note.AccidentalRect.Size);
            var dot = GlyphName.NoteDot.GetZSize(Options.Scale);
            // a note on a line has its dots in the space above
            var dotY = Outline.GetStepY(note.Steps + (note.Steps % 2 == 0 ? 1 : 0)) - dot.Height / 2;
            for (var i = 0; i < mark.DotCount; i++)
                Glyph(e, box, $"{id}-dot{i}", EngravingStyle.Dot, GlyphName.NoteDot, x + note.GlyphRect.Right + dot.Width * (.5f + 1.5f * i), dotY, dot);
        }
        foreach (var step in mark.LedgerLines)
            Line(e, box, $"{mark.Uuid}-ledger{step}", EngravingStyle.LedgerLine, x - noteWidth * .3f, Outline.GetStepY(step), noteWidth * 1.6f, 0);

        // Rests and notes with a nonzero chord step do not anchor the stem.
        var notes = mark.NoteFrames.Where(n => !n.IsRest && n.ChordStep == 0).ToList();
        if (mark.HasStem && notes.Any())
        {
            // A beamed mark takes its stem direction from the beam.
            var down = mark.Beams?.IsStemDown ?? mark.IsStemDown;
            var stemX = Outline.GetStemX(mark, down) - measure.X;
            // The stem starts at the note farthest from its end: the highest step when the stem is
            // down, the lowest when it is up. It then runs to StemActualY.
            var from = down ? notes.Max(n => n.Steps) : notes.Min(n => n.Steps);
            var fromY = Outline.GetStepY(from);
            Line(e, box, $"{mark.Uuid}-stem", EngravingStyle.Stem, stemX, fromY, 0, mark.StemActualY - fromY);
            // A flag is drawn only without a beam, chosen from the smallest beat fragment among
            // the anchoring notes.
            if (mark.Beams == null && GlyphNames.ToFlagGlyph(notes.Min(n => n.Note.BeatFragment), down) is { } flag)
            {
                var size = flag.GetZSize(Options.Scale);
                // Stem down, the flag starts at the stem's end; stem up, its height is subtracted
                // so that it ends there.
                Glyph(e, box, $"{mark.Uuid}-flag", EngravingStyle.Flag, flag, stemX, down ? mark.StemActualY : mark.StemActualY - size.Height, size);
            }
        }
        // A beam group is drawn once, when its last mark (the one with no next beam mark) is
        // drawn.
        if (mark.Beams != null && mark.NextBeamMark == null) EngraveBeams(e, box, measure, mark.Beams);

        for (var i = 0; i < mark.AnnotationFrames.Count; i++)
        {
            var a = mark.AnnotationFrames[i];
            var id = $"{mark.Uuid}-ann{i}";
            if (a.Glyph is { } glyph)
                // a negative width or height draws the glyph mirrored or upside down
                Glyph(e, box, id, EngravingStyle.Annotation, glyph, x + a.Rect.X, a.Rect.Y,
                    new ZSize(a.Rect.Width * (a.Mirrored ? -1 : 1), a.Rect.Height * (a.UpsideDown ? -1 : 1)));
            else
                Remember(id, e.EngraveText(Opts(box, id, EngravingStyle.Annotation, x + a.Rect.X, a.Rect.Y, a.Rect.Size, null, 0, a.FontSize, a.FontFace), a.Text));
        }
    }

    /// <summary>
    /// Each beam level joins the marks it runs between (begin or continue to continue or end);
    /// a hook is a short stub. Lower levels sit nearer the notes.
    /// </summary>
    private void EngraveBeams(IGradedEngraver e, IEngravedContainer box, MeasureFrame measure, BeamFrame beam)
    {
        var marks = beam.MarkFrames;
        // The number of levels is the most beams on any mark; a mark without beam data counts as
        // 0.
        var levels = marks.Max(m => m.Mark.Beams?.NumBeams ?? 0);
        // Levels stack in the direction given by this sign: down for stem-down beams, up
        // otherwise.
        var toward = beam.IsStemDown ? 1 : -1;
        var stub = Options.GlyphNoteSize.Width * .8f;
        for (ushort level = 1; level <= levels; level++)
        {
            // Each level is moved 1.6 beam heights further; on a stem-up beam, level 3 moves -3.2
            // beam heights.
            var offset = toward * (level - 1) * Options.BeamHeight * 1.6f;
            for (var i = 0; i < marks.Count; i++)
            {
                var flag = marks[i].Mark.Beams?.GetBeam(level) ?? BeamFlag.None;
                var x0 = beam.GetStemX(marks[i]);
                // Begin or Continue joins to the next stem only when the next mark carries
                // Continue or End at this level. An End draws nothing itself, because the segment
                // ending at it comes from the mark before.
                var x1 = flag switch
                {
                    BeamFlag.ForwardHook => x0 + stub,
                    BeamFlag.BackwardHook => x0 - stub,
                    BeamFlag.Begin or BeamFlag.Continue when i + 1 < marks.Count
                        && (marks[i + 1].Mark.Beams?.GetBeam(level) ?? BeamFlag.None) is BeamFlag.Continue or BeamFlag.End => beam.GetStemX(marks[i + 1]),
                    _ => float.NaN
                };
                // NaN marks a mark that draws no segment at this level.
                if (float.IsNaN(x1)) continue;
                // Both ends follow the beam line's y at their own x, so sloped beams stay parallel
                // across levels.
                float y0 = beam.GetBeamY(x0) + offset, y1 = beam.GetBeamY(x1) + offset, h = toward * Options.BeamHeight;
                var path = new ZPath().AddContour(new[]
                {
                    new ZPoint(x0 - measure.X, y0), new ZPoint(x1 - measure.X, y1), new ZPoint(x1 - measure.X, y1 + h), new ZPoint(x0 - measure.X, y0 + h)
                });
                // Ids combine the group's first mark, the level and the mark index.
                Shape(e, box, $"{marks[0].Uuid}-beam{level}-{i}", EngravingStyle.Beam, path);
            }
        }
    }

    private void EngraveSpan(IGradedEngraver e, IEngravedContainer box, StaffFrame staff, SpanFrame frame)
    {
        var id = $"{staff.Uuid}-span{frame.Span.Id}";
        var rect = frame.Rect;
        // Hairpins, pedal lines and octave lines run from the rect's left to the x of the span's
        // end beat.
        var endX = Outline.GetPositionOfBeat(frame.GetBeatEndNumber());
        switch (frame.Span)
        {
            case SlipSpan:
                // The arc bulges upward by the rect's height when IsOnTop, and the other way
                // otherwise.
                Shape(e, box, id, EngravingStyle.Slip, Arc(rect.X, frame.StartPoint.Y, rect.X + rect.Width, frame.StopPoint.Y, frame.IsOnTop ? rect.Height : -rect.Height));
                break;
            case DynamicsSpan { IsHairpin: true } hairpin:
                // A crescendo opens from one point at mid to a gap of rect height at the end;
                // otherwise the two lines start apart and meet at mid.
                var opens = hairpin.Flags.HasFlag(SpanFlag.Crescendo);
                float mid = rect.Y + rect.Height / 2, half = rect.Height / 2;
                Line(e, box, $"{id}-a", EngravingStyle.Span, rect.X, mid + (opens ? 0 : half), endX - rect.X, opens ? half : -half);
                Line(e, box, $"{id}-b", EngravingStyle.Span, rect.X, mid - (opens ? 0 : half), endX - rect.X, opens ? -half : half);
                break;
            case DynamicsSpan dynamics:
                var at = rect.X;
                var letters = DynamicSymbols.ToGlyphNames(dynamics.Dynamics);
                for (var i = 0; i < letters.Count; i++)
                {
                    var size = letters[i].GetZSize(Options.Scale);
                    Glyph(e, box, $"{id}-{i}", EngravingStyle.Span, letters[i], at, rect.Y, size);
                    // Each letter advances by its width minus the overlap, so neighbouring letters
                    // overlap.
                    at += size.Width - Options.DynamicsOverlap;
                }
                break;
            // The guarded case must come before the plain PedalSpan case, or it would never be
            // reached.
            case PedalSpan pedal when pedal.Flags.HasFlag(SpanFlag.Line):
                Glyph(e, box, id, EngravingStyle.Span, GlyphName.Pedal, rect.X, rect.Y, rect.Size);
                break;
            case PedalSpan:
                Line(e, box, id, EngravingStyle.Span, rect.X, rect.Y, endX - rect.X, 0);
                break;
            case OctaveSpan octave:
                // The text is Val1, or 8 when Val1 is null, followed by "va".
                Text(e, box, $"{id}-text", $"{octave.Val1 ?? 8}va", rect.X, rect.Y, frame.FontSize, frame.FontFace);
                Line(e, box, id, EngravingStyle.Span, rect.X, rect.Top, endX - rect.X, 0);
                break;
            case TupletSpan tuplet:
                // The count, 3 when none is given, is placed at the midpoint between the start and
                // end x.
                Text(e, box, id, (tuplet.Actual?.Count ?? 3).ToString(), (rect.X + endX) / 2, rect.Y, frame.FontSize, frame.FontFace);
                break;
            // A jump with a glyph is drawn as that glyph; the text case is tried only when there
            // is none. Span kinds with no matching case draw nothing.
            case JumpSpan jump when jump.JumpType.ToGlyphName() is { } glyph:
                Glyph(e, box, id, EngravingStyle.Span, glyph, rect.X, rect.Y, rect.Size);
                break;
            case JumpSpan jump when jump.ShouldEngraveText:
                Text(e, box, id, jump.DisplayText, rect.X, rect.Y, frame.FontSize, frame.FontFace);
                break;
            case WordsSpan or LyricSpan:
                // A null text is drawn as an empty string.
                Text(e, box, id, frame.Span.Text ?? "", rect.X, rect.Y, frame.FontSize, frame.FontFace);
                break;
        }
    }

    /// <summary>A tie or slur: a crescent from one point to the other, bulging by the height (down when negative).</summary>
    private static ZPath Arc(float x0, float y0, float x1, float y1, float height)
    {
        const int parts = 12;
        // Starts from the straight line between the two ends and adds a parabola that is zero at
        // both ends and equals the full bulge at t = 0.5.
        ZPoint At(float t, float bulge) => new(x0 + (x1 - x0) * t, y0 + (y1 - y0) * t + 4 * bulge * t * (1 - t));
        var outer = Enumerable.Range(0, parts + 1).Select(i => At(i / (float)parts, height));
        var inner = Enumerable.Range(0, parts + 1).Reverse().Select(i => At(i / (float)parts, height * .7f));
        // Thirteen points out along the full height and thirteen back along 0.7 of it close the
        // crescent. For a height of 10, the middle is 3 thick, tapering to nothing at the ends.
        return new ZPath().AddContour(outer.Concat(inner));
    }

    private IEngravedContainer Container(IGradedEngraver e, EngravingStyle style, string uuid, ZPoint pos, ZSize size, IConstrainedBeatSpan range,
        IEngravedContainer parent, GradedObject grade)
    {
        // The container made before under this id, if any, is handed back to the engraver.
        var existing = _engraved.GetValueOrDefault(uuid) as IEngravedContainer;
        // A null answer from the engraver keeps the previous container in use.
        return Remember(uuid, e.EngraveContainer(style, uuid, pos, size, range, existing, parent, grade)) ?? existing;
    }

    private void Glyph(IGradedEngraver e, IEngravedContainer box, string id, EngravingStyle style, GlyphName glyph, float x, float y, ZSize size) =>
        Remember(id, e.EngraveGlyph(Opts(box, id, style, x, y, size), glyph));

    private void Line(IGradedEngraver e, IEngravedContainer box, string id, EngravingStyle style, float x, float y, float width, float height) =>
        Remember(id, e.EngraveLine(Opts(box, id, style, x, y, new ZSize(width, height))));

    private void Shape(IGradedEngraver e, IEngravedContainer box, string id, EngravingStyle style, ZPath path)
    {
        // The path's bounds give the shape its local position and size.
        var bounds = path.Bounds;
        Remember(id, e.EngravePath(Opts(box, id, style, bounds.X, bounds.Y, bounds.Size), path));
    }

    private void Text(IGradedEngraver e, IEngravedContainer box, string id, string text, float x, float y, float fontSize, EngravingFontFace face) =>
        Remember(id, e.EngraveText(Opts(box, id, EngravingStyle.Text, x, y, Options.GetFontMetrics(face).MeasureText(text, fontSize), null, 0, fontSize, face), text));

    private EngraverOptions Opts(IEngravedContainer box, string id, EngravingStyle style, float x, float y, ZSize size,
        GradedObject grade = null, float beatScale = 0, float fontSize = 0, EngravingFontFace face = EngravingFontFace.Normal) => new()
    {
        ShapeId = id, Container = box, Engraved = _engraved.GetValueOrDefault(id), Style = style, Grade = grade,
        LocalPosition = new ZPoint(x, y), Size = size, Scale = Options.Scale, MilliBeatScale = beatScale,
        FontMetrics = fontSize > 0 ? Options.GetFontMetrics(face) : null, FontSize = fontSize
    };

    private T Remember<T>(string id, T engraved) where T : class
    {
        // A null result leaves any earlier entry for the id in place.
        if (engraved != null) _engraved[id] = engraved;
        return engraved;
    }
}
