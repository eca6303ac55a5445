/*
 * Tracks the part of a span's beat range that fits on one row and splits it at a row boundary.
 * Break shortens this piece so it ends at the boundary and flags its end as broken. It returns a
 * new piece for the rest of the range, with its start flagged as broken, so repeated calls can
 * carry one span across several rows.
 */
using System;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

internal class SpanBreak
{
    public long BeatNumber => BeatRange.BeatNumber;

    public BeatRange BeatRange { get; private set; }
    public bool IsBrokenStart { get; }
    public bool IsBrokenEnd { get; private set; }

    public SpanBreak Break(long rowEnd)
    {
        if (rowEnd <= BeatNumber) throw new SystemException($"Invalid split; span starts after row end {BeatNumber - rowEnd}");

        // For example, splitting a piece that covers beats 4 to 12 at beat 8 leaves this piece as
        // 4 to 8 and returns a piece for 8 to 12.
        var next = new BeatRange(rowEnd, BeatRange.GetBeatEndNumber());
        if (next.GetBeatEndNumber() != BeatRange.GetBeatEndNumber()) throw new SystemException("Invalid split2");
            
        var update = new BeatRange(BeatRange.BeatNumber, rowEnd);
        if (update.BeatDuration <= 0) throw new SystemException($"Invalid split duration {BeatRange} - {rowEnd} = {update}");

        BeatRange = update;
        IsBrokenEnd = true;

        return new SpanBreak(next, true);
    }

    public SpanBreak(BeatRange beatRange, bool breakStart = false)
    {
        BeatRange = beatRange;
        IsBrokenStart = breakStart;
    }


    public override string ToString()
    {
        return $"<{(IsBrokenStart ? "/" : "")}{BeatRange}{(IsBrokenEnd ? "\\" : "")}>";
    }
}
