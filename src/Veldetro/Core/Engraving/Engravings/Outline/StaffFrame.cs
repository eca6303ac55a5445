/*
 * Builds one staff of a score part as a row of measure frames and lays out its spans. The public
 * constructor walks the staff's measures and registers each one in the outline's shared measure
 * slice and beat slices. It also records clef, key and time changes and creates a mark frame per
 * mark, attaching harmony only on staff 0. After spans are added through AddSpan, FinalizeSizes
 * places each span above or below the measures it overlaps, stacks overlapping spans, and derives
 * the staff's overflow, underflow and height. SplitMeasures moves trailing measures into a new
 * frame.
 */
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

internal class StaffFrame : IBeatSpan
{
    private readonly ScoreOutline _outline;
    private ScorePartFrame _scorePartFrame;
    public string Uuid { get; }
    /// <summary>
    /// Both values read the first and last measure frame, so they need at least one.
    /// </summary>
    public long BeatNumber => MeasureFrames.First().Measure.BeatNumber;
    public long BeatDuration => MeasureFrames.Last().Measure.GetBeatEndNumber() - BeatNumber;
    private EngravingOptions Options => _outline.Options;

    public Staff Staff { get; }

    public List<MeasureFrame> MeasureFrames { get; } = new();

    public float UnderflowY { get; private set; }
    public float OverflowY { get; private set; }
    public float Height { get; private set; }

    public List<SpanFrame> SpanFrames { get; } = new();
    public List<SpanFrame> TopSpanFrames { get; } = new();
    public List<SpanFrame> BottomSpanFrames { get; } = new();

    public float YPosition { get; set; }
    /// <summary>
    /// Moves every measure whose Id is at or above nextMeasureId into a new frame for the same
    /// staff; e.g. ids 0 to 5 split at 4 keep 0 to 3 here and move 4 and 5. Returns null and
    /// changes nothing when no measure qualifies.
    /// </summary>
    public StaffFrame? SplitMeasures(ScorePartFrame partFrame, int nextMeasureId)
    {
        var measures = MeasureFrames.Where(mf => mf.Measure.Id >= nextMeasureId).ToList();
        if (!measures.Any()) return null;
        
        MeasureFrames.RemoveAll(mf => mf.Measure.Id >= nextMeasureId);
        return new StaffFrame(_outline, partFrame, Staff, measures);
    }
    
    public void FinalizeSizes()
    {
        UnderflowY = MeasureFrames.Min(ms => ms.UnderflowY);
        OverflowY = MeasureFrames.Max(ms => ms.OverflowY);

        // Pedal spans go to the front so they are placed first; Union also drops any frame listed
        // twice.
        var pedalSpans = SpanFrames.Where(f => f.Span is PedalSpan).ToList();
        var otherSpans = SpanFrames.ToList();
        otherSpans.RemoveAll(f => f.Span is PedalSpan);
        var spanFrames = pedalSpans.Union(otherSpans).ToList();
        var padding = 10 * Options.Scale;
        foreach (var frame in spanFrames)
        {
            // X must be set before FinalizeSize, because FinalizeSize adds note offsets to it.
            frame.Rect.X = _outline.GetPositionOfBeat(frame.BeatNumber);
            frame.FinalizeSize();
            frame.WithinMeasureFrames = MeasureFrames.Where(mf => mf.Measure.OverlapsWithBeatRange(frame.GetBeatRange())).ToList();
            if (!frame.WithinMeasureFrames.Any()) ZContexts.Warning(Options.Log, $"{frame} not within any measures");
            if (!frame.IsIndependent)
            {
                if (frame.IsOnTop)
                {
                    // Top spans start at the staff top, plus the highest overflow among the
                    // measures they overlap (ignoring negative values), plus padding; e.g. height
                    // 40, overflow 12 and padding 10 give 62.
                    frame.Rect.Y = frame.Baseline = Options.MeasureHeight + Math.Max(frame.WithinMeasureFrames.Max(f => f.OverflowY), 0) + padding;
                    TopSpanFrames.Add(frame);
                }
                else
                {
                    // Bottom spans hang below the lowest underflow by their own height plus
                    // padding.
                    frame.Rect.Y = frame.Baseline = frame.WithinMeasureFrames.Min(f => f.UnderflowY) - frame.Rect.Height - padding;
                    BottomSpanFrames.Add(frame);
                }
            }
        }

        TopSpanFrames.ResolveOverlaps(padding);
        var resolvedBottom = BottomSpanFrames.ResolveOverlaps(padding);
        
        // The amount returned for the bottom list is applied as a further downward shift to every
        // bottom span.
        foreach (var bottom in BottomSpanFrames) bottom.Rect.Y -= resolvedBottom;
        if (TopSpanFrames.Any()) OverflowY = Math.Max(OverflowY, TopSpanFrames.Max(tf => tf.Rect.Top - Options.MeasureHeight));
        if (BottomSpanFrames.Any()) UnderflowY = BottomSpanFrames.Min(bf => bf.Rect.Y);
        // Only a negative underflow adds depth; e.g. height 40, underflow −25 and overflow 18 give
        // 83.
        Height = Options.MeasureHeight - ((UnderflowY < 0) ? UnderflowY : 0) + OverflowY;
    }

    public SpanFrame AddSpan(ScorePartSpan span, SpanBreak spanBreak)
    {
        var frame = new SpanFrame(_outline, span, spanBreak);
        SpanFrames.Add(frame);
        return frame;
    }
    
    /// <summary>
    /// Reuses measure frames that already exist and, unlike the public constructor, registers
    /// nothing with the outline's slices.
    /// </summary>
    private StaffFrame(ScoreOutline outline, ScorePartFrame partFrame, Staff staff, List<MeasureFrame> measures)
    {
        Uuid = staff.GetScoreUuid();
        _scorePartFrame = partFrame;
        _outline = outline;
        Staff = staff;
        MeasureFrames = measures;
    }
    
    public StaffFrame(ScoreOutline outline, ScorePartFrame partFrame, Staff staff)
    {
        Uuid = staff.GetScoreUuid();
        _scorePartFrame = partFrame;
        _outline = outline;
        Staff = staff;

        MusicClef? clef = null;
        KeySignature? key = null;
        TimeSignature? time = null;
        ScorePart part = partFrame.ScorePart;
        List<ScoreChunk> harmonies = partFrame.ScorePart.Segments.SelectMany(s => s.Chunks).ToList();
        IHarmony? prevHarmony = null;
        ScoreSegment? prevSegment = null;

        for (var i = 0; i < staff.Measures.Count; i++)
        {
            var measure = staff.Measures[i];
            // Slices are looked up by measure index, so measure i of every staff shares one slice.
            var slice = outline.EnsureMeasureSlice(i);
            slice.Measures.Add(measure);
            var measureFrame = new MeasureFrame(outline, slice, measure, this);
            MeasureFrames.Add(measureFrame);
            slice.MeasureFrames.Add(measureFrame);

            if (clef?.Value != measureFrame.Clef.Value)
            {
                clef = measureFrame.Clef;
                measureFrame.ClefChange = measureFrame.Clef;
            }

            // Key and time start as null, so the first measure always records a change; after
            // that, only a different signature does.
            if (key == null || !key.Equals(measure.KeySignature))
            {
                key = measure.KeySignature;
                measureFrame.KeyChange = measure.KeySignature;
            }

            if (time == null || !time.Equals(measure.TimeSignature))
            {
                time = measure.TimeSignature;
                measureFrame.TimeChange = measure.TimeSignature;
            }

            foreach (var mark in measure.Marks)
            {
                var tempo = part.GetTempoAtBeatNumber(mark.BeatNumber);
                // Beat slices are shared between staves at the same beat. Only the first slice
                // created in a measure slice is marked first in the measure.
                var beatSlice = slice.BeatSlices.FirstOrDefault(bf => bf.BeatNumber == mark.BeatNumber);
                if (beatSlice == null)
                {
                    beatSlice = new BeatSlice
                    {
                        BeatNumber = mark.BeatNumber,
                        Tempo = tempo,
                        IsFirstInMeasure = !slice.BeatSlices.Any(),
                        MeasureSlice = slice,
                    };
                    slice.BeatSlices.Add(beatSlice);
                }

                // A clef on a mark updates the running clef, so the next measure is compared
                // against the clef actually in effect.
                if (mark.Clef != null) clef = mark.Clef;

                ScoreChunk? harmony = null;
                if (staff.Id == 0)
                {
                    var chunk = harmonies.LastOrDefault(c => c.BeatNumber <= mark.BeatNumber);
                    var newSegment = partFrame.ScorePart.Segments.LastOrDefault(s => s.BeatNumber <= mark.BeatNumber);
                    if (chunk != null && chunk.HasHarmony())
                    {
                        // Harmony is attached only when the latest chunk at or before the mark
                        // differs from the last one attached or lies in a new segment, so a
                        // repeated chord is not attached again.
                        if (prevHarmony == null || !prevHarmony.IsSameHarmony(chunk) || newSegment != prevSegment)
                        {
                            harmony = chunk;
                            prevHarmony = chunk;
                            prevSegment = newSegment;
                        }
                    }
                }

                var markFrame = new MarkFrame(outline, measureFrame, mark, tempo, clef, harmony);
                beatSlice.MarkFrames.Add(markFrame);
                measureFrame.AddMark(markFrame);
            }
        }
    }
}
