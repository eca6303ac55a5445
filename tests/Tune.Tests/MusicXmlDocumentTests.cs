/*
 * Tests MusicXML reading: a partwise sample file is parsed into typed elements, a compressed .mxl
 * archive is unpacked to its single top-level XML, and element tags are mapped to generated
 * classes. Each test instance gets its own temporary folder as the app's TmpDir, created in the
 * constructor and deleted with its contents in Dispose.
 */
using System.IO.Compression;
using System.Xml;
using IZ.Core.Exceptions;
using Veldetro.Xml.MusicXml;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Generated;
using Xunit;
using Note = Veldetro.Xml.MusicXml.Generated.Note;
using XmlLoader = Veldetro.Xml.Xml;

namespace Tune.Tests;

public class MusicXmlDocumentTests : IDisposable
{
    /// <summary>
    /// The sample score is used by the file test and packed into archives by the zip tests.
    /// </summary>
    private static readonly string DataFile = Path.Combine(AppContext.BaseDirectory, "Data", "simple-partwise.xml");
    private readonly TestContext _ctx = new();

    public MusicXmlDocumentTests()
    {
        // A unique folder per test instance keeps the archives of different tests apart.
        _ctx.App.Storage.TmpDir = Path.Combine(Path.GetTempPath(), "tune-tests-" + Guid.NewGuid());
        Directory.CreateDirectory(_ctx.App.Storage.TmpDir);
    }

    public void Dispose() => Directory.Delete(_ctx.App.Storage.TmpDir, true);

    [Fact]
    public async Task FromFile_ReadsPartwiseScore()
    {
        var doc = await MusicXmlDocument.FromFile(_ctx, DataFile);

        Assert.Equal("Little Tune", doc.Title);
        // DefaultTitle matches the file name without its extension, while Title is the title
        // inside the score.
        Assert.Equal("simple-partwise", doc.DefaultTitle);
        var partList = doc.Partwise.PartList.Children;
        // The part list keeps group markers and score parts as separate child objects in document
        // order.
        Assert.Equal(new[] { typeof(PartGroup), typeof(ScorePart), typeof(PartGroup) }, partList.Select(c => c.GetType()));
        var scorePart = (ScorePart)partList[1];
        Assert.Equal("P1", scorePart.Id);
        Assert.Equal("Piano", scorePart.Children.OfType<ScoreInstrument>().Single().InstrumentName.Value);

        var part = Assert.Single(doc.Partwise.Part);
        Assert.Equal("P1", part.Id);
        Assert.Equal(new[] { "1", "2" }, part.Measure.Select(m => m.Number));

        var first = part.Measure[0];
        var attrs = first.Children.OfType<Attributes>().Single();
        Assert.Equal(2m, attrs.Divisions.Value);
        Assert.Equal("major", attrs.Key.Single().Mode.Value);
        Assert.Equal(2, attrs.Clef.Single().Line.Value);
        var dynamics = first.Children.OfType<Direction>().Single().DirectionType.Single().Dynamics.Single();
        Assert.IsType<P>(Assert.Single(dynamics.Children));

        var notes = part.Measure.SelectMany(m => m.Children.OfType<Note>()).ToList();
        // Each note is formatted as step, octave and duration, for example C, 4 and 2 giving C4:2.
        Assert.Equal(new[] { "C4:2", "F4:2", "F4:4" }, notes.Select(n => $"{n.Pitch.Step.Value}{n.Pitch.Octave.Value}:{n.Duration.Value}"));
        Assert.Equal("la", notes[0].Lyric.Single().Text.Value);
        // The second and third notes are tied: one starts the tie and the other stops it.
        Assert.Equal(new[] { "start", "stop" }, notes.Skip(1).Select(n => n.Notations.Single().Children.OfType<Tied>().Single().Type));
        Assert.IsType<Fermata>(notes[2].Notations.Single().Children[1]);

        var barline = part.Measure[1].Children.OfType<Barline>().Single();
        Assert.Equal("right", barline.Location);
        Assert.Equal("light-heavy", barline.BarStyle.Value);
    }

    [Fact]
    public async Task ContentsFromZip_ReadsTopLevelXmlOfMxl()
    {
        var zip = Path.Combine(_ctx.App.Storage.TmpDir, "score.mxl");
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            archive.CreateEntryFromFile(DataFile, "score.xml");
            // A real .mxl also lists its root file in a subfolder; that .xml is not counted.
            archive.CreateEntry("META-INF/container.xml").Open().Dispose();
        }

        // ContentsFromZip returns the text of the only top-level .xml entry.
        var contents = await MusicXmlDocument.ContentsFromZip(_ctx, zip);
        var doc = new MusicXmlDocument(_ctx, XmlLoader.FromString(contents));

        // Reading a valid archive removes the .mxl file.
        Assert.False(File.Exists(zip));
        Assert.Equal("Little Tune", doc.Title);
        Assert.Equal(2, doc.Partwise.Part.Single().Measure.Count);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public async Task ContentsFromZip_NeedsExactlyOneXml(int xmlCount)
    {
        var zip = Path.Combine(_ctx.App.Storage.TmpDir, "bad.mxl");
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            archive.CreateEntry("readme.txt").Open().Dispose();
            // Zero or two top-level XML entries sit beside a non-XML entry, which is never
            // counted.
            for (var i = 0; i < xmlCount; i++) archive.CreateEntryFromFile(DataFile, $"score{i}.xml");
        }

        var ex = await Assert.ThrowsAsync<InternalZException>(() => MusicXmlDocument.ContentsFromZip(_ctx, zip));
        // The message ends with the XML count, and a refused archive stays on disk.
        Assert.EndsWith($"has {xmlCount} XML files", ex.Message);
        Assert.True(File.Exists(zip));
    }

    [Theory]
    [InlineData("<p/>", typeof(P))]
    [InlineData("<mf/>", typeof(Mf))]
    [InlineData("<part-group type=\"start\"/>", typeof(PartGroup))]
    [InlineData("<midi-instrument id=\"I1\"/>", typeof(MidiInstrument))]
    [InlineData("<non-arpeggiate/>", typeof(NonArpeggiate))]
    [InlineData("<accidental-mark>sharp</accidental-mark>", typeof(AccidentalMark))]
    public void CreateFromXmlNodeType_MapsTagToClass(string xml, System.Type expected)
    {
        var node = XmlLoader.FromString(xml).DocumentElement;

        // Each tag name maps to its generated class, hyphenated names included.
        Assert.IsType(expected, MXml.CreateFromXmlNodeType(_ctx, node));
    }

    [Fact]
    public void CreateFromXmlNodeType_RejectsUnknownTag()
    {
        var node = XmlLoader.FromString("<no-such-element/>").DocumentElement;

        var ex = Assert.Throws<ParameterZException>(() => MXml.CreateFromXmlNodeType(_ctx, node));
        // An unregistered tag fails with a ParameterZException naming the tag in angle brackets.
        Assert.Equal("<no-such-element> is not a registered MXml type", ex.Message);
    }
}
