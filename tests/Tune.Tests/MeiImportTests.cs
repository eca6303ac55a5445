/*
 * Imports the sample MEI file into a score two ways: through the importer, which runs an external
 * Python script, and directly with MeiScoreConverter. The first test needs python3 somewhere on
 * PATH.
 */
using Veldetro.Core.Songs.Scores;
using Veldetro.Xml.MeiXml;
using Xunit;

namespace Tune.Tests;

public class MeiImportTests
{
    private readonly TestContext _ctx = new();

    private static string DataFile(string name) => Path.Combine(AppContext.BaseDirectory, "Data", name);

    /// <summary>
    /// Points PYTHON_BIN at a folder whose "python" is this machine's python3 from PATH, as the
    /// importer runs "$PYTHON_BIN/python".
    /// </summary>
    private static void UsePython3FromPath()
    {
        // Takes the first PATH directory that holds a python3 file; First throws when there is
        // none, which fails the test.
        var python3 = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator)
            .Select(d => Path.Combine(d, "python3")).First(File.Exists);
        var bin = Path.Combine(Path.GetTempPath(), "tune-python-bin");
        Directory.CreateDirectory(bin);
        var link = Path.Combine(bin, "python");
        // A link left by an earlier run is removed first, as CreateSymbolicLink fails when the
        // path already exists.
        if (File.Exists(link)) File.Delete(link);
        File.CreateSymbolicLink(link, python3);
        Environment.SetEnvironmentVariable("PYTHON_BIN", bin);
    }

    [Fact]
    public async Task ScoreFromMeiXmlFile_ConvertsThroughTheScriptAndImports()
    {
        UsePython3FromPath();

        var import = await _ctx.ScoreFromMeiXmlFile(DataFile("minuet.mei"));

        Assert.Equal(("Minuet in G", "christian-petzold"), (import.Score.Title, import.Score.ArtistSlug));
        var part = import.Score.Parts.Single();
        Assert.Equal(("G Major", "3/4", 108.5d), (part.GetKeySignature(0).ToString(), part.GetTempoAtBeatNumber(0).TimeSignature.ToString(), part.GetTempoAtBeatNumber(0).Bpm));
        var marks = part.PrimaryStaff.Measures.Single().Marks;
        // The first two marks each hold one note, the file's d5 and g4 as semitone numbers 74 and
        // 67.
        Assert.Equal(new short[] { 74, 67 }, marks.Take(2).Select(m => m.Notes.Single().Pitch.ToSemitoneNumber()));
        // The measure is filled up with a rest after the quarter and the eighth.
        Assert.Equal((48 + 24L, 72L), (marks[2].BeatNumber, marks[2].BeatDuration));
        Assert.True(marks[2].Notes.Single().Flags.HasFlag(NoteFlag.Rest));
    }

    [Fact]
    public async Task MeiScoreConverter_ReadsTitleComposerAndTempo()
    {
        var doc = await MeiDocument.FromFile(_ctx, DataFile("minuet.mei"));
        var converter = new MeiScoreConverter(_ctx, doc);

        var score = converter.Import(LoggingFlags.None).Score;

        // The direct converter keeps the composer's name as written as the artist slug and reports
        // the score definition's 120 bpm, not the 108.5 tempo the script import gives the part.
        Assert.Equal(("Minuet in G", "Christian Petzold", 120d), (score.Title, score.ArtistSlug, converter.Bpm));
    }
}
