/*
 * Sizes and places one span for the slice of its beat range given by one SpanBreak. The
 * constructor picks an initial size and an above-or-below side from the span's concrete type and
 * flags. The owning staff frame then sets Rect.X to the break's beat position and calls
 * FinalizeSize. For spans tied to notes, FinalizeSize looks up the start and stop notes through
 * the outline and turns them into StartPoint, StopPoint, Rect.Y and a width. Broken starts and
 * ends move the endpoints, so a piece split at a row edge is drawn to that edge.
 */
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

internal class SpanFrame : IBeatSpan, IFrameRect
{
    private readonly ScoreOutline _outline;
    private readonly SpanBreak _spanBreak;

    public ScorePartSpan Span { get; }
    public ZRect Rect { get; set; } = new();
    public long BeatNumber { get; }
    public long BeatDuration { get; }
    public EngravingFontFace FontFace { get; set; }
    public float Baseline { get; set; }
    /// <summary>
    /// True stays in effect for measure spans and for unrecognised span types, which set no side of
    /// their own.
    /// </summary>
    public bool IsOnTop { get; } = true;
    public List<MeasureFrame> WithinMeasureFrames { get; set; } = new();
    public bool IsBaseline { get; }
    public bool IsIndependent { get; }
    public float FontSize { get; }
    public NoteFrame? StartNote { get; private set; }
    public NoteFrame? StopNote { get; private set; }

    public ZPoint StartPoint { get; private set; } = new();
    public ZPoint StopPoint { get; private set; } = new();

    internal EngravingOptions Options => _outline.Options;

    /// <summary>
    /// Above takes priority over Below; with neither flag set, the type's default is used.
    /// </summary>
    private bool GetOnTop(bool def)
    {
        if (Span.Flags.HasFlag(SpanFlag.Above)) return true;
        if (Span.Flags.HasFlag(SpanFlag.Below)) return false;
        return def;
    }

    /// <summary>
    /// x is the beat's position plus the note glyph's offset. y is the note's top edge when the
    /// span sits above the staff, its bottom edge when below, or yDef when there is no note.
    /// </summary>
    private ZPoint GetNotePoint(long beat, NoteFrame? note, float yDef)
    {
        var x = _outline.GetPositionOfBeat(beat) + (note?.GlyphRect.X ?? 0);
        var y = (IsOnTop ? note?.NoteTop : note?.NoteBottom) ?? yDef;
        return new ZPoint(x, y);
    }

    public void FinalizeSize()
    {
        if (Span is ISpanNotes span)
        {
            StartNote = _outline.GetNote(span.StartId);
            var range = _spanBreak.BeatRange;
            // A missing start note is only an error for the piece that begins at the span's own
            // start, since later pieces of a broken span start mid-span.
            if (StartNote == null && range.BeatNumber == span.BeatNumber)
                throw new SystemException($"Could not find {Span.GetType().Name} start mark {span.BeatNumber}#{span.StartId}");

            StopNote = _outline.GetNote(span.StopId);
            var end = range.GetBeatEndNumber();
            var spanEnd = span.GetBeatEndNumber();
            if (end > spanEnd)
                throw new SystemException($"End beat {range} ({end}) beyond {span.BeatNumber}+{span.BeatDuration} ({span.GetBeatEndNumber()}) for {span}");

            // Without a stop note, or when the piece continues on the next row, the end is pulled
            // back one beat so it falls inside the piece; e.g. a piece at beat 8 lasting 4 ends at
            // beat 11 instead of 12.
            if (StopNote == null || _spanBreak.IsBrokenEnd) end--;

            StartPoint = GetNotePoint(range.BeatNumber, StartNote, Options.MeasureHeight / 2);
            // The stop point falls back to the start point's height, so a span without a stop note
            // stays level.
            StopPoint = GetNotePoint(end, StopNote, StartPoint.Y);

            if (StopNote != null && StartNote == null) StartPoint.Y = StopPoint.Y;
            if (_spanBreak.IsBrokenStart)
            {
                // A piece carried over from the previous row begins one note width further left.
                Rect.X -= Options.GlyphNoteSize.Width;
                StartPoint.X -= Options.GlyphNoteSize.Width;
            }

            Rect.Y = StartPoint.Y;
            // Rect.X already holds the beat position set by the staff frame; this adds the start
            // note's glyph offset.
            if (StartNote != null) Rect.X += StartNote.GlyphRect.X;

            Rect.Width = StopPoint.X - StartPoint.X;

            if (Span is SlipSpan slip)
            {
                // Ties and slurs shift right by half a note width; other slip types start two
                // widths in and become one width shorter.
                if (slip.Slip == SlipType.Tie || slip.Slip == SlipType.Slur)
                    Rect.X += Options.GlyphNoteSize.Width / 2;
                else
                {
                    Rect.X += Options.GlyphNoteSize.Width * 2;
                    Rect.Width -= Options.GlyphNoteSize.Width;
                }
            }
        }
        else
        {
            // Spans not tied to notes reach at least their end beat's position, plus one note
            // width.
            Rect.Width = Math.Max(Rect.Width, _outline.GetPositionOfBeat(this.GetBeatEndNumber()) - Rect.X) + Options.GlyphNoteSize.Width;
            if (Span is TupletSpan) Rect.X += Options.GlyphNoteSize.Width / 2;
        }
    }

    public SpanFrame(ScoreOutline outline, ScorePartSpan span, SpanBreak spanBreak)
    {
        Span = span;
        _spanBreak = spanBreak;
        _outline = outline;
        // Position and duration come from the break, not the span, so each piece covers only its
        // own row's range.
        BeatNumber = spanBreak.BeatNumber;
        BeatDuration = spanBreak.BeatRange.BeatDuration;
        FontSize = Options.WordsFontSize;
        FontFace = span.FontFace;
        if (span is PedalSpan pedal)
        {
            if (pedal.Flags.HasFlag(SpanFlag.Line))
                Rect.Size = GlyphName.Pedal.GetZSize(Options.Scale);
            else
                Rect.Size.Height = Options.PedalLineHeight;

            IsOnTop = GetOnTop(false);
            IsBaseline = true;
        }
        else if (span is OctaveSpan octave)
        {
            Rect.Size.Height = Options.BracketHeight * 2;
            IsOnTop = GetOnTop(true);
        }
        else if (span is DynamicsSpan dynamics)
        {
            var glyphs = DynamicSymbols.ToGlyphNames(dynamics.Dynamics);
            // The dynamic glyphs overlap, so the width is the sum of the glyph widths minus one
            // overlap for each neighbouring pair; e.g. three glyphs of width 10 with overlap 2
            // give 30 − 4 = 26.
            Rect.Size.Width = glyphs.Sum(g => g.GetZSize(Options.Scale).Width) - (glyphs.Count - 1) * Options.DynamicsOverlap;
            Rect.Size.Height = Options.DynamicsHeight;
            IsOnTop = GetOnTop(false);
        }
        else if (span is TupletSpan)
        {
            Rect.Size.Height = Options.TupletHeight;
            IsOnTop = GetOnTop(true);
        }
        else if (span is WordsSpan words)
        {
            // Words scale their own font size; every other span keeps the options' words font
            // size.
            FontSize = words.FontSize * Options.Scale;
            Rect.Size = Options.GetFontMetrics(FontFace).MeasureText(words.Text ?? "", FontSize);
            IsOnTop = GetOnTop(true);
        }
        else if (span is LyricSpan lyric)
        {
            Rect.Size = Options.GetFontMetrics(FontFace).MeasureText(lyric.Text ?? "", FontSize);
            IsBaseline = true;
            IsOnTop = false;
        }
        else if (span is SlipSpan slip)
        {
            Rect.Size.Height = Options.Scale * 40;
            // Down is checked before Up; only when neither is set do Above and Below decide, with
            // below as the default.
            if (span.Flags.HasFlag(SpanFlag.Down)) IsOnTop = true;
            else if (span.Flags.HasFlag(SpanFlag.Up)) IsOnTop = false;
            else IsOnTop = GetOnTop(false);

            // Independent frames are left out of the above/below stacking in
            // StaffFrame.FinalizeSizes.
            IsIndependent = true;
        }
        else if (span is JumpSpan jump)
        {
            var jumpType = jump.JumpType.ToGlyphName();
            // A jump with a glyph uses the glyph's size; otherwise text is measured only when it
            // should be engraved, and the size is left unchanged if not.
            if (jumpType != null) Rect.Size = jumpType.Value.GetZSize(Options.Scale);
            else if (jump.ShouldEngraveText) Rect.Size = Options.GetFontMetrics(FontFace).MeasureText(jump.DisplayText, FontSize);
            IsBaseline = true;
            IsOnTop = true;
        }
        else if (span is MeasureSpan) IsIndependent = true;
        else
            ZContexts.Warning(Options.Log, $"[SPAN] unknown span type: {{t}}", span.GetType().Name);
    }

    public override string ToString()
    {
        return Span.ToString()!;
    }
}
