using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Engraving.Engravings.Outline;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using Veldetro.Xml.MusicXml;
using Xunit;

namespace Tune.Tests;

public class EngravingTests
{
    private readonly TestContext _ctx = new();

    internal static async Task<ScorePart> LoadTune(IZ.Core.Contexts.IZContext ctx) =>
        (await ctx.ScoreFromMusicXmlFile(Path.Combine(AppContext.BaseDirectory, "Data", "engrave.xml"))).Score.Parts[0];

    [Fact]
    public async Task ScoreEngraverDrawsEachNoteAtItsBeatAndPitchWithSignaturesBarlinesTiesAndBeams()
    {
        var part = await LoadTune(_ctx);
        var view = new RecordingEngraver();
        new ScoreEngraver(_ctx, part.Score, new EngravingOptions { Context = _ctx }).Engrave(view, new BeatRange(0, part.BeatDuration));

        var notes = part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).SelectMany(m => m.Notes).ToList();
        var heads = notes.ToDictionary(n => n, n => view.Shapes[n.GetScoreUuid()]);
        Assert.All(heads.Values, h => Assert.Equal((EngravingStyle.Note, "glyph"), (h.Style, h.Kind)));
        var treble = notes.Where(n => n.MarkMeasureStaffId == 0).ToList();
        // across: in beat order; up: in pitch order, each staff on its own lines, the bass below
        Assert.Equal(treble.Select(n => n.BeatNumber), treble.OrderBy(n => heads[n].X).Select(n => n.BeatNumber));
        foreach (var staff in notes.GroupBy(n => n.MarkMeasureStaffId))
            Assert.Equal(staff.Select(n => n.Pitch.ToSemitoneNumber()).Order(), staff.OrderBy(n => heads[n].Y).Select(n => n.Pitch.ToSemitoneNumber()));
        Assert.True(notes.Where(n => n.MarkMeasureStaffId == 1).Max(n => heads[n].Y) < treble.Min(n => heads[n].Y));
        Assert.Equal(new[] { GlyphName.NoteQuarter, GlyphName.NoteHalf, GlyphName.NoteWhole }, heads.Values.Select(h => h.Glyph.Value).Distinct());

        // a clef, two sharps and 4/4 on each staff; a barline after each measure and one to start
        Assert.Equal(new[] { GlyphName.GClef, GlyphName.FClef }, view.OfStyle(EngravingStyle.Clef).Select(s => s.Glyph.Value));
        Assert.Equal(4, view.OfStyle(EngravingStyle.KeySignature).Count(s => s.Glyph == GlyphName.Sharp));
        Assert.Equal(4, view.OfStyle(EngravingStyle.TimeSignature).Count(s => s.Glyph == GlyphName.TimeSig4));
        var bars = view.OfStyle(EngravingStyle.BarLine).Where(s => s.Kind == "line").ToList();
        Assert.Equal(2 * (3 + 1) + 2, bars.Count);
        Assert.Equal(3 + 1 + 1, bars.Select(b => b.X).Distinct().Count());

        // the tie runs from the first B to the second, the beam over the four eighths' stems
        var tie = Assert.Single(view.OfStyle(EngravingStyle.Slip)).Path.Bounds;
        var ties = treble.Where(n => n.Flags.HasFlag(NoteFlag.TieStart) || n.Flags.HasFlag(NoteFlag.TieStop)).Select(n => heads[n]).ToList();
        Assert.InRange(tie.X, ties[0].X, ties[1].X);
        Assert.InRange(tie.Right, ties[0].X, ties[1].X + ties[1].Opts.Size.Width);
        var beams = view.OfStyle(EngravingStyle.Beam).Select(s => s.Path.Bounds).ToList();
        Assert.Equal(3, beams.Count);
        var eighths = treble.Take(4).Select(n => view.Shapes[n.Mark.GetScoreUuid() + "-stem"]).ToList();
        Assert.Equal(eighths.Select(s => s.X), beams.Select(b => b.X).Append(beams[^1].Right));
        Assert.All(eighths, s => Assert.True(s.Opts.Size.Height < 0, "stems down to the beam"));
        Assert.Equal(GlyphName.DynamicP, Assert.Single(view.OfStyle(EngravingStyle.Span)).Glyph);
    }

    /// <summary>A one-staff treble part of one 4/4 measure, laid out.</summary>
    private async Task<ScoreOutline> Outline(string notes)
    {
        var xml = "<score-partwise version=\"4.0\"><part-list><score-part id=\"P1\"><part-name>Piano</part-name></score-part></part-list><part id=\"P1\"><measure number=\"1\">" +
                  $"<attributes><divisions>2</divisions><time><beats>4</beats><beat-type>4</beat-type></time><clef><sign>G</sign><line>2</line></clef></attributes>{notes}</measure></part></score-partwise>";
        var score = (await _ctx.ScoreFromMusicXmlString(xml)).Score;
        return new ScoreEngraver(_ctx, score, new EngravingOptions { Context = _ctx }).Outline;
    }

    private static string Note(string pitch, string type = "whole", string stem = null, bool chord = false, string extra = "") =>
        $"<note>{(chord ? "<chord/>" : "")}<pitch><step>{pitch[0]}</step><octave>{pitch[1]}</octave></pitch><duration>{(type == "eighth" ? 1 : 8)}</duration>" +
        $"<type>{type}</type>{(stem != null ? $"<stem>{stem}</stem>" : "")}{extra}</note>";

    /// <summary>
    /// A chord's heads a second apart go to either side of the stem (away from it), every other one
    /// in a run; notes off the staff get ledger lines out to them.
    /// </summary>
    [Theory]
    [InlineData("E4 F4", "up", "0 1", "")]
    [InlineData("E4 F4", "down", "-1 0", "")]
    [InlineData("E4 F4 G4", "up", "0 1 0", "")]
    [InlineData("C4 E4 G4", "up", "0 0 0", "-2")]
    [InlineData("A5 C6", "down", "0 0", "10 12")]
    public async Task ChordHeadsStepAsideForSecondsAndGetLedgerLines(string pitches, string stem, string offsets, string ledgers)
    {
        var outline = await Outline(string.Concat(pitches.Split(' ').Select((p, i) => Note(p, "half", stem, i > 0))));

        var mark = outline.StaffFrames.Single().MeasureFrames[0].MarkFrames[0];
        var width = outline.Options.GlyphNoteSize.Width;
        Assert.Equal(offsets, string.Join(" ", mark.NoteFrames.OrderBy(n => n.Steps).Select(n => n.GlyphRect.X / width)));
        Assert.Equal(ledgers, string.Join(" ", mark.LedgerLines.Order()));
    }

    /// <summary>
    /// Beamed stems all meet one straight beam, sloping at most a staff space, and none is shorter
    /// than a stem's length.
    /// </summary>
    [Theory]
    [InlineData("C5 D5 E5 F5", "down")]
    [InlineData("G4 E4 C4 A3", "up")]
    [InlineData("E4 C6 E4 C6", "up")]
    public async Task BeamsRunStraightAndKeepEveryStemLongEnough(string pitches, string stem)
    {
        var beams = new[] { "begin", "continue", "continue", "end" };
        var outline = await Outline(string.Concat(pitches.Split(' ').Select((p, i) => Note(p, "eighth", stem, extra: $"<beam number=\"1\">{beams[i]}</beam>"))));

        var marks = outline.StaffFrames.Single().MeasureFrames[0].MarkFrames.Where(m => m.Beams != null).ToList();
        var beam = Assert.Single(marks.Select(m => m.Beams).Distinct());
        Assert.Equal(4, marks.Count);
        Assert.InRange(beam.EndY - beam.StartY, -outline.Options.StaffSpace, outline.Options.StaffSpace);
        Assert.All(marks, m => Assert.Equal(beam.GetBeamY(beam.GetStemX(m)), m.StemActualY, 3));
        Assert.All(marks, m => Assert.True(stem == "up" ? m.StemActualY >= m.StemTargetY - .01 : m.StemActualY <= m.StemTargetY + .01));
    }

    /// <summary>
    /// Words go above or below the staff as placed, clear of its notes and of each other (ones
    /// that would overlap are stacked); the staff's height takes them in.
    /// </summary>
    [Theory]
    [InlineData("above", "above")]
    [InlineData("below", "below")]
    [InlineData("above", "below")]
    public async Task SpansSitAboveOrBelowTheStaffClearOfNotesAndOfEachOther(string first, string second)
    {
        string Words(string placement, string text) => $"<direction placement=\"{placement}\"><direction-type><words>{text}</words></direction-type></direction>";
        var outline = await Outline(Words(first, "dolce") + Words(second, "cantabile") + Note("A5"));

        var staff = outline.StaffFrames.Single();
        var measure = staff.MeasureFrames[0];
        var (a, b) = (staff.SpanFrames[0], staff.SpanFrames[1]);
        foreach (var (span, placement) in new[] { (a, first), (b, second) })
            Assert.True(placement == "above"
                ? span.Rect.Y > outline.Options.MeasureHeight + measure.OverflowY
                : span.Rect.Top < Math.Min(0, measure.UnderflowY), $"{placement}: {span.Rect}");
        Assert.False(a.Rect.Overlaps(b.Rect, 0), $"{a.Rect} {b.Rect}");
        Assert.Equal(staff.Height, outline.Options.MeasureHeight - Math.Min(0, staff.UnderflowY) + staff.OverflowY);
    }

    /// <summary>A span running past a row's end breaks there: the first piece runs on, the rest carries on from it.</summary>
    [Theory]
    [InlineData(0, 8, 4, "<[0+4]\\>", "</[4+4]>")]
    [InlineData(2, 10, 2, null, null)]
    public void SpanBreaksSplitAtTheRowEnd(long start, long end, long rowEnd, string piece, string rest)
    {
        var span = new SpanBreak(new BeatRange(start, end));
        if (piece == null)
        {
            Assert.Throws<SystemException>(() => span.Break(rowEnd));
            return;
        }
        var next = span.Break(rowEnd);
        Assert.Equal((piece, rest), (span.ToString(), next.ToString()));
    }
}
