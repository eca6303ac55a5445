/*
 * Checks MeiDocument against a sample MEI file: header titles and composers, the score
 * definition's tempo and staff attributes, and a measure's tempo mark and notes, all read as
 * strings. It also checks that XML whose document element is not mei is rejected.
 */
using Veldetro.Xml.MeiXml;
using Xunit;

namespace Tune.Tests;

public class MeiDocumentTests
{
    private readonly TestContext _ctx = new();

    [Fact]
    public async Task FromFile_ReadsWorkTempoAndStaffDefinition()
    {
        var doc = await MeiDocument.FromFile(_ctx, Path.Combine(AppContext.BaseDirectory, "Data", "minuet.mei"));

        var work = doc.Root.MeiHead.WorkList.Work;
        Assert.Equal(new[] { "Menuett", "Minuet in G" }, work.Title.Select(t => t.TextValue));
        Assert.Equal("translated", work.Title[1].TypeAttr);
        Assert.Equal("Christian Petzold", work.Composer[1].TextValue);
        Assert.Equal("Menuett", doc.Root.MeiHead.FileDesc.TitleStmt.Title.Single().TextValue);

        var score = doc.Root.Music.Body.Mdiv.Score;
        Assert.Equal("120", score.ScoreDef.MidiBpmAttr);
        var staffDef = score.ScoreDef.StaffGrp.StaffDef.Single();
        // Attributes come back as raw strings, so numbers such as the staff's line count are
        // compared as text.
        Assert.Equal(("s1", "1", "5"), (staffDef.Id, staffDef.NAttr, staffDef.LinesAttr));
        Assert.Equal(("G", "2"), (staffDef.ClefShapeAttr, staffDef.ClefLineAttr));
        Assert.Equal("1s", staffDef.KeySigAttr);
        Assert.Equal(("3", "4"), (staffDef.MeterCountAttr, staffDef.MeterUnitAttr));

        var measure = score.Section.Single().Measure.Single();
        var tempo = measure.Tempo.Single();
        Assert.Equal(("108.5", "4", "108.5", "1"), (tempo.MmAttr, tempo.MmUnitAttr, tempo.MidiBpmAttr, tempo.TstampAttr));
        Assert.Equal("Allegretto", tempo.TextValue);
        var notes = measure.Staff.Single().Layer.Single().Note;
        // Pitch name and octave are joined to compare notes compactly, for example d and 5 giving
        // d5.
        Assert.Equal(new[] { "d5", "g4" }, notes.Select(n => n.PnameAttr + n.OctAttr));
    }

    [Theory]
    [InlineData("<score/>")]
    [InlineData("<wrapper><mei/></wrapper>")]
    public void FromXmlDocument_WithoutTopLevelMei_Throws(string xml)
    {
        // A different root element and an mei element nested below the root both fail with the
        // same message.
        var ex = Assert.Throws<ArgumentException>(() => MeiDocument.FromXmlDocument(_ctx, Veldetro.Xml.Xml.FromString(xml)));
        Assert.Equal("No MEI node", ex.Message);
    }
}
