using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

/// <summary>
/// A score laid out on one row: the chosen parts and staves, measure by measure. X runs along the
/// row; each staff's y is its own (0 at the bottom of its measures' box) and YPosition places it.
/// Positions go by beat number, so parts drawn together should share their divisions.
/// </summary>
internal class ScoreOutline
{
    private readonly Dictionary<string, NoteFrame> _notes = new();

    public EngravingOptions Options { get; }
    public Score Score { get; }
    public List<ScorePartFrame> PartFrames { get; } = new();
    public List<MeasureSlice> MeasureSlices { get; } = new();
    public IEnumerable<StaffFrame> StaffFrames => PartFrames.SelectMany(p => p.StaffFrames);
    public float Width => MeasureSlices.Select(s => s.X + s.Width).DefaultIfEmpty(0).Max();
    public float Height { get; private set; }

    public ScoreOutline(Score score, EngravingOptions options)
    {
        Score = score;
        Options = options;
        foreach (var part in score.Parts.Where(p => options.IncludedInstruments?.Contains(p.Instrument) ?? true))
            PartFrames.Add(new ScorePartFrame(this, part));
        foreach (var note in StaffFrames.SelectMany(s => s.MeasureFrames).SelectMany(m => m.MarkFrames).SelectMany(m => m.NoteFrames))
            _notes[note.Note.GetScoreUuid()] = note;
        LayOutBeats();
        foreach (var staff in StaffFrames) BeamFrame.AddBeams(this, staff);
        foreach (var measure in StaffFrames.SelectMany(s => s.MeasureFrames)) measure.FinalizeSizes();
        foreach (var part in PartFrames) part.AddSpans(this);
        // staves stack downward from the top, first staff on top
        var y = 0f;
        foreach (var staff in StaffFrames.Reverse())
        {
            staff.FinalizeSizes();
            staff.YPosition = y - Math.Min(staff.UnderflowY, 0);
            y += staff.Height + Options.StaffGap;
        }
        Height = Math.Max(0, y - Options.StaffGap);
    }

    public MeasureSlice EnsureMeasureSlice(int index)
    {
        while (MeasureSlices.Count <= index) MeasureSlices.Add(new MeasureSlice { Index = MeasureSlices.Count });
        return MeasureSlices[index];
    }

    public NoteFrame? GetNote(string uuid) => uuid != null ? _notes.GetValueOrDefault(uuid) : null;

    /// <summary>The y of a staff position: 0 is the bottom line, each step a line or a space up.</summary>
    public float GetStepY(int steps) => Options.MeasureHeightAboveBelow + steps * Options.StaffSpace / 2;

    /// <summary>
    /// Where the stem of a mark ends: three and a half spaces from its outermost note, but at least
    /// as far as the middle line.
    /// </summary>
    public float GetStemEndY(Mark mark)
    {
        var clef = mark.Measure.Staff.GetClefAtBeat(mark.BeatNumber);
        var steps = mark.Notes.Where(n => !n.Flags.HasFlag(NoteFlag.Rest) && !n.Flags.IsGraceNote())
            .Select(n => clef.GetSteps(n.NoteLetter, n.NoteOctave)).DefaultIfEmpty(4).ToList();
        var length = 3.5f * Options.StaffSpace;
        return mark.IsStemDown
            ? Math.Min(GetStepY(steps.Min()) - length, GetStepY(4))
            : Math.Max(GetStepY(steps.Max()) + length, GetStepY(4));
    }

    /// <summary>Where a mark's stem stands: at the right of its head going up, at the left going down.</summary>
    public float GetStemX(MarkFrame mark, bool down) =>
        mark.XPosition + (down ? Options.StemWidth / 2 : Options.GlyphNoteSize.Width - Options.StemWidth / 2);

    /// <summary>
    /// The x of a beat: a mark's beat is where its notes are; between marks (and the measure's
    /// start and end) x goes evenly with the beat.
    /// </summary>
    public float GetPositionOfBeat(long beat)
    {
        var slice = MeasureSlices.LastOrDefault(s => s.BeatNumber <= beat) ?? MeasureSlices.FirstOrDefault();
        if (slice == null) return 0;
        var points = slice.BeatSlices.OrderBy(b => b.BeatNumber).Select(b => (b.BeatNumber, b.X)).ToList();
        if (points.Count == 0 || points[0].BeatNumber != slice.BeatNumber)
            points.Insert(0, (slice.BeatNumber, slice.ContentX));
        points.Add((slice.BeatEnd, slice.X + slice.Width));
        if (beat <= points[0].BeatNumber) return points[0].X;
        for (var i = 1; i < points.Count; i++)
            if (beat <= points[i].BeatNumber)
                return points[i - 1].X + (points[i].X - points[i - 1].X) * (beat - points[i - 1].BeatNumber) / Math.Max(1, points[i].BeatNumber - points[i - 1].BeatNumber);
        return points[^1].X;
    }

    /// <summary>
    /// Places the measures along the row: each opens with its clef, key and time changes, and each
    /// beat takes its marks' width or its share of the measure's time, whichever is more.
    /// </summary>
    private void LayOutBeats()
    {
        var x = 0f;
        foreach (var slice in MeasureSlices)
        {
            slice.X = x;
            slice.HeaderWidth = slice.MeasureFrames.Select(m => m.HeaderWidth).DefaultIfEmpty(0).Max();
            var divisions = slice.Measures.FirstOrDefault()?.Tempo.Divisions ?? 1;
            var cursor = slice.ContentX = x + slice.HeaderWidth + Options.MeasurePad;
            var beats = slice.BeatSlices.OrderBy(b => b.BeatNumber).ToList();
            if (beats.Count == 0) cursor += (slice.BeatEnd - slice.BeatNumber) * Options.QuarterWidth / divisions;
            for (var i = 0; i < beats.Count; i++)
            {
                var beat = beats[i];
                beat.X = cursor + beat.MarkFrames.Max(m => m.LeftBearing);
                foreach (var mark in beat.MarkFrames) mark.XPosition = beat.X + mark.VoiceLeftOffset;
                var next = i + 1 < beats.Count ? beats[i + 1].BeatNumber : slice.BeatEnd;
                var timed = (next - beat.BeatNumber) * Options.QuarterWidth / beat.Tempo.Divisions;
                cursor = beat.X + Math.Max(timed, beat.MarkFrames.Max(m => m.VoiceLeftOffset + m.Width + m.RightBearing));
            }
            slice.Width = cursor + Options.MeasurePad - x;
            x += slice.Width;
        }
    }
}

/// <summary>The measures of one index across the staves drawn, which share their x.</summary>
internal class MeasureSlice
{
    public int Index { get; init; }
    public List<Measure> Measures { get; } = new();
    public List<MeasureFrame> MeasureFrames { get; } = new();
    public List<BeatSlice> BeatSlices { get; } = new();
    public float X { get; set; }
    public float Width { get; set; }
    public float HeaderWidth { get; set; }
    public long BeatNumber => Measures.Select(m => m.BeatNumber).DefaultIfEmpty(0).Min();
    public long BeatEnd => Measures.Select(m => m.GetBeatEndNumber()).DefaultIfEmpty(0).Max();
    /// <summary>Where the notes may start, after the header.</summary>
    public float ContentX { get; set; }
}

/// <summary>The marks of all staves that start on one beat of a measure.</summary>
internal class BeatSlice
{
    public long BeatNumber { get; init; }
    public ScoreTempo Tempo { get; init; }
    public bool IsFirstInMeasure { get; init; }
    public MeasureSlice MeasureSlice { get; init; }
    public List<MarkFrame> MarkFrames { get; } = new();
    public float X { get; set; }
}

/// <summary>A part's staves, and the spans drawn on them.</summary>
internal class ScorePartFrame
{
    public ScorePart ScorePart { get; }
    public List<StaffFrame> StaffFrames { get; } = new();

    public ScorePartFrame(ScoreOutline outline, ScorePart part)
    {
        ScorePart = part;
        foreach (var staff in part.Staves.Where(s => outline.Options.StaffIdx == null || s.Id == outline.Options.StaffIdx))
            StaffFrames.Add(new StaffFrame(outline, this, staff));
    }

    /// <summary>
    /// Each span goes on its staff (a span for no staff on the first drawn); spans whose first note
    /// isn't drawn, transpositions and, when hidden, section headings are left out.
    /// </summary>
    public void AddSpans(ScoreOutline outline)
    {
        foreach (var span in ScorePart.Spans)
        {
            if (span is TransposeSpan) continue;
            if (span is WordsSpan && span.Flags.HasFlag(SpanFlag.Heading) && outline.Options.Flags.HasFlag(EngravingFlags.HideSections)) continue;
            if (span is ISpanNotes notes && outline.GetNote(notes.StartId) == null) continue;
            var staff = span.StaffIds.Count == 0 ? StaffFrames.FirstOrDefault() : StaffFrames.FirstOrDefault(s => span.StaffIds.Contains(s.Staff.Id));
            staff?.AddSpan(span, new SpanBreak(span.GetBeatRange()));
        }
    }
}
