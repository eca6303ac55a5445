/*
 * Holds an immutable scroll toward a beat: start, target, their offset, and a speed of four times
 * the distance with a floor of 100.
 */
using System;
using IZ.Core.Data;
using UnityEngine;

#nullable enable

namespace Pages.Play;

public class ScrubTo : TransientObject
{
    public ScrubTo(long beatNumber, Vector2 fromPos, Vector2 toPos) : base(null)
    {
        BeatNumber   = beatNumber;
        FromPosition = fromPos;
        ToPosition   = toPos;
        TotalDist    = toPos - FromPosition;
        // Example: a distance of 10 gives 40, raised to 100; a distance of 50 gives 200.
        Speed        = Math.Max(100f, TotalDist.magnitude * 4f);
    }

    public long      BeatNumber   { get; }
    public Vector2   FromPosition { get; }
    public Vector2   ToPosition   { get; }
    public Vector2   TotalDist    { get; }
    public float   Speed        { get; }

    public override string ToString()
    {
        return $"<Scrub @{Speed} To={BeatNumber} ({ToPosition.x}) Mag={TotalDist.magnitude} />";
    }
}
