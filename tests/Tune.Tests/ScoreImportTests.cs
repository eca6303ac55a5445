/*
 * Imports a MusicXML file into a score and checks, from one fixture, the score's metadata, its two
 * parts in file order, and for each part the measure grid, each mark's pitch and timing, key and
 * tempo lookups, and the spans for ties, dynamics, words and jumps. Beat numbers and durations are
 * integers in each part's own units, so expected values are compared per part.
 */
using Veldetro.Core.Engraving;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Xml.MusicXml;
using Xunit;

namespace Tune.Tests;

public class ScoreImportTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own context with a fresh
    /// ZApp.
    /// </summary>
    private readonly TestContext _ctx = new();

    /// <summary>
    /// Fixtures are read from a Data folder next to the test assembly.
    /// </summary>
    private static string DataFile(string name) => Path.Combine(AppContext.BaseDirectory, "Data", name);

    [Fact]
    public async Task ScoreFromMusicXmlFile_ImportsPartsNotesSignaturesAndSpans()
    {
        var import = await _ctx.ScoreFromMusicXmlFile(DataFile("etude.xml"));
        var score = import.Score;

        Assert.Equal("Etude", score.Title);
        Assert.Equal("clara-schumann", score.ArtistSlug);
        Assert.Equal(new[] { "Clara Schumann" }, score.Credits.Get(CreditType.Composer));
        Assert.Equal(new[] { InstrumentType.Piano, InstrumentType.Violin }, score.Parts.Select(p => p.Instrument));

        var piano = score.Parts[0];
        Assert.Equal(2, piano.Staves.Count);
        // Both piano staves start measures at 0 and 6, so a measure of this part spans 6 units.
        Assert.All(piano.Staves, s => Assert.Equal(new long[] { 0, 6 }, s.Measures.Select(m => m.BeatNumber)));
        var top = piano.PrimaryStaff.Measures.SelectMany(m => m.Marks).ToList();
        Assert.Equal(new long[] { 0, 2, 4, 6, 10 }, top.Select(m => m.BeatNumber));
        // F with the key's sharp, then C with its own.
        Assert.Equal(new short[] { 67, 66, 71, 71, 73 }, top.Select(m => m.Notes.Single().Pitch.ToSemitoneNumber()));
        // Each mark starts where the previous one ends: 0+2=2, 2+2=4, 4+2=6, 6+4=10, and the last
        // ends at 12.
        Assert.Equal(new long[] { 2, 2, 2, 4, 2 }, top.Select(m => m.BeatDuration));
        Assert.Equal("G Major", piano.GetKeySignature(6).ToString());
        var tempo = piano.GetTempoAtBeatNumber(6);
        Assert.Equal(("3/4", 6L, 90d), (tempo.TimeSignature.ToString(), tempo.MeasureBeatDuration, tempo.Bpm));
        // This agrees with 12 units as six quarters, a 3/4 measure being 6 units, at 90 bpm: 6 ×
        // 60 / 90 = 4.
        Assert.Equal(4m, piano.GetTimeOfBeatNumber(12));

        Assert.True(top[2].Notes[0].Flags.HasFlag(NoteFlag.TieStart));
        Assert.True(top[3].Notes[0].Flags.HasFlag(NoteFlag.TieStop));
        var tie = piano.Spans.OfType<SlipSpan>().Single();
        // The tie starts at the first tied note, beat 4, lasts its 2 units, and points at the
        // second note by its uuid.
        Assert.Equal((SlipType.Tie, 4L, 2L, top[3].Notes[0].GetScoreUuid()), (tie.Slip, tie.BeatNumber, tie.BeatDuration, tie.StopId));
        Assert.Equal(DynamicSymbol.Mf, piano.Spans.OfType<DynamicsSpan>().Single().Dynamics);
        Assert.Contains(piano.Spans.OfType<WordsSpan>(), w => w.Text == "dolce" && w.Flags.HasFlag(SpanFlag.Italic));
        var repeat = piano.Spans.OfType<JumpSpan>().Single();
        // The repeat covers both piano measures, from 0 to 12.
        Assert.Equal((JumpType.Repeat, 0L, 12L), (repeat.JumpType, repeat.BeatNumber, repeat.BeatDuration));
        Assert.True(piano.PrimaryStaff.Measures[1].BarStyleRight.HasFlag(MeasureBarStyle.Repeat));

        var violin = score.Parts[1];
        // The violin's second measure starts at 3 where the piano's starts at 6, so beat numbers
        // are not shared across parts.
        Assert.Equal(new long[] { 0, 3 }, violin.PrimaryStaff.Measures.Select(m => m.BeatNumber));
        Assert.True(violin.PrimaryStaff.Measures[1].Marks.Last().Notes.Single().Flags.HasFlag(NoteFlag.Rest));
        // Bold words stay bold and below; "D.S. al Fine" is that jump, not "al Fine".
        var espressivo = violin.Spans.OfType<WordsSpan>().Single(w => w.Text == "espressivo");
        // Masking with Above and Below keeps only the placement bits of the flags.
        Assert.Equal((EngravingFontFace.Bold, SpanFlag.Below), (espressivo.FontFace, espressivo.Flags & (SpanFlag.Above | SpanFlag.Below)));
        Assert.Equal(JumpType.DsAlFine, violin.Spans.OfType<JumpSpan>().Single().JumpType);
        // Every technical mark and articulation is kept, a fingering keeps each finger, and filled="no" is hollow.
        var d = violin.PrimaryStaff.Measures[0].Marks[0].Notes.Single();
        // Both fingers, 1 and 3, survive in the fingering.
        Assert.Equal((ArticulationSymbol.Staccato | ArticulationSymbol.StrongAccentUp, TechnicalSymbol.UpBow, FingerNumbers.FromInts(1, 3), true),
            (d.Articulation, d.Technical, d.Fingering, d.Flags.HasFlag(NoteFlag.NoteHeadHollow)));
    }
}
