using Veldetro.Core.Engraving;
using Veldetro.Xml.MusicXml;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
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
}
