using Veldetro.Core.Songs.Scores.Notations;

namespace Veldetro.Core.Engraving.Engravings.Outline;

/// <summary>
/// Marks of one voice joined by beams. The main beam is a straight line, sloping at most a space,
/// that every stem reaches at least its own length.
/// </summary>
internal class BeamFrame
{
    private readonly ScoreOutline _outline;

    public List<MarkFrame> MarkFrames { get; } = new();
    public bool IsStemDown { get; private set; }
    public float StartY { get; private set; }
    public float EndY { get; private set; }

    private BeamFrame(ScoreOutline outline) { _outline = outline; }

    /// <summary>Where the stems of its marks stand: right of the head going up, left going down.</summary>
    public float GetStemX(MarkFrame mark) => _outline.GetStemX(mark, IsStemDown);

    public float GetBeamY(float x)
    {
        float x0 = GetStemX(MarkFrames[0]), x1 = GetStemX(MarkFrames[^1]);
        return x1 <= x0 ? StartY : StartY + (EndY - StartY) * (x - x0) / (x1 - x0);
    }

    /// <summary>Groups each voice's marks from a first beam's begin to its end, then lays each group out.</summary>
    public static void AddBeams(ScoreOutline outline, StaffFrame staff)
    {
        var open = new Dictionary<ushort, BeamFrame>();
        var beams = new List<BeamFrame>();
        foreach (var mark in staff.MeasureFrames.SelectMany(m => m.MarkFrames).OrderBy(m => m.Mark.BeatNumber))
        {
            var flag = mark.Mark.Beams?.GetBeam(1) ?? BeamFlag.None;
            if (flag == BeamFlag.None) continue;
            if (flag == BeamFlag.Begin || !open.TryGetValue(mark.Mark.Voice, out var beam))
                beams.Add(beam = open[mark.Mark.Voice] = new BeamFrame(outline));
            if (beam.MarkFrames.Count > 0)
            {
                mark.LastBeamMark = beam.MarkFrames[^1];
                beam.MarkFrames[^1].NextBeamMark = mark;
            }
            mark.Beams = beam;
            beam.MarkFrames.Add(mark);
            if (flag == BeamFlag.End) open.Remove(mark.Mark.Voice);
        }
        foreach (var beam in beams) beam.LayOut();
    }

    private void LayOut()
    {
        IsStemDown = MarkFrames.Count(m => m.IsStemDown) * 2 > MarkFrames.Count;
        var space = _outline.Options.StaffSpace;
        StartY = MarkFrames[0].StemTargetY;
        EndY = StartY + Math.Clamp(MarkFrames[^1].StemTargetY - StartY, -space, space);
        var shortest = MarkFrames.Select(m => m.StemTargetY - GetBeamY(GetStemX(m)));
        var shift = IsStemDown ? Math.Min(0, shortest.Min()) : Math.Max(0, shortest.Max());
        StartY += shift;
        EndY += shift;
        foreach (var mark in MarkFrames)
        {
            mark.StemActualY = GetBeamY(GetStemX(mark));
            mark.ComputeAnnotationPositions();
        }
    }
}
