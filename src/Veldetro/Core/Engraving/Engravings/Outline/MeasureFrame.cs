using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

/// <summary>A measure on its staff: the clef, key and time it opens with, and its marks.</summary>
internal class MeasureFrame : IConstrainedBeatSpan
{
    private readonly ScoreOutline _outline;
    private EngravingOptions Options => _outline.Options;

    public string Uuid => Measure.GetScoreUuid();
    public MeasureSlice MeasureSlice { get; }
    public Measure Measure { get; }
    /// <summary>The clef in force where the measure starts.</summary>
    public MusicClef Clef { get; }
    public MusicClef? ClefChange { get; set; }
    public KeySignature? KeyChange { get; set; }
    public TimeSignature? TimeChange { get; set; }
    public List<MarkFrame> MarkFrames { get; } = new();
    /// <summary>How far its marks reach below its box (0 or less) and above it (0 or more).</summary>
    public float UnderflowY { get; private set; }
    public float OverflowY { get; private set; }

    public long BeatNumber => Measure.BeatNumber;
    public long BeatDuration => Measure.BeatDuration;
    public float X => MeasureSlice.X;
    public float Width => MeasureSlice.Width;

    public float ClefWidth => ClefChange == null ? 0 : ClefChange.Sign.ToGlyphName().GetZSize(Options.Scale).Width + Options.KeyClefPad;
    public float KeyWidth => KeyChange == null || KeyChange.Fifths == 0 ? 0
        : Math.Abs(KeyChange.Fifths) * Options.GlyphAccidentalSize.Width + Options.KeyClefPad;
    public float TimeWidth => TimeChange == null ? 0
        : Math.Max(TimeChange.Numerator.ToString().Length, TimeChange.Denominator.ToString().Length) * GlyphName.TimeSig0.GetZSize(Options.Scale).Width + Options.KeyClefPad;
    public float HeaderWidth => ClefWidth + KeyWidth + TimeWidth;

    public MeasureFrame(ScoreOutline outline, MeasureSlice slice, Measure measure, StaffFrame staff)
    {
        _outline = outline;
        MeasureSlice = slice;
        Measure = measure;
        Clef = staff.Staff.GetClefAtBeat(measure.BeatNumber);
    }

    /// <summary>Marks of other voices on the same beat come before it, and it after them.</summary>
    public void AddMark(MarkFrame frame)
    {
        foreach (var other in MarkFrames.Where(m => m.Mark.BeatNumber == frame.Mark.BeatNumber && m.Mark.Voice != frame.Mark.Voice))
        {
            frame.PriorVoices.Add(other);
            other.FollowingVoices.Add(frame);
        }
        MarkFrames.Add(frame);
    }

    public void FinalizeSizes()
    {
        UnderflowY = Math.Min(0, MarkFrames.Select(m => m.BottomEdge).DefaultIfEmpty(0).Min());
        OverflowY = Math.Max(0, MarkFrames.Select(m => m.TopEdge).DefaultIfEmpty(0).Max() - Options.MeasureHeight);
    }

    public override string ToString() => $"<MeasureFrame {Uuid} x{MarkFrames.Count}>";
}
