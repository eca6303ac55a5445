/*
 * Builds small MusicXML documents in memory and imports them through ScoreFromMusicXmlString, then
 * checks the single imported part. The checks cover key and mode, measure length and rest filling,
 * note values without a type, the tempo time map, ties and direction spans. Import wraps the
 * measure strings in a one-part score-partwise document, and Attrs supplies the first measure's
 * attributes, so each test states only what it varies. Instrument name lookup is checked directly,
 * without an import.
 */
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Xml.MusicXml;
using Xunit;

namespace Tune.Tests;

/// <summary>The rules the import rests on, each through a small MusicXML score.</summary>
public class ScoreRuleTests
{
    private readonly TestContext _ctx = new();

    /// <summary>
    /// The {0} slot takes the duration in divisions, so passing the divisions value makes this one
    /// quarter note on C5.
    /// </summary>
    private const string Quarter = "<note><pitch><step>C</step><octave>5</octave></pitch><duration>{0}</duration><type>quarter</type></note>";

    private async Task<ScorePart> Import(string attributes, params string[] measures)
    {
        // Only the first measure gets the attributes block and a treble clef; later measures carry
        // just their notes, and measures are numbered from 1.
        var body = string.Concat(measures.Select((m, i) =>
            $"<measure number=\"{i + 1}\">{(i == 0 ? $"<attributes>{attributes}<clef><sign>G</sign><line>2</line></clef></attributes>" : "")}{m}</measure>"));
        var xml = $"<score-partwise version=\"4.0\"><part-list><score-part id=\"P1\"><part-name>Piano</part-name></score-part></part-list><part id=\"P1\">{body}</part></score-partwise>";
        return (await _ctx.ScoreFromMusicXmlString(xml)).Score.Parts.Single();
    }

    /// <summary>
    /// The defaults give one division per quarter, no sharps or flats, and 4/4 time.
    /// </summary>
    private static string Attrs(int divisions = 1, string key = "<fifths>0</fifths>", int beats = 4, int beatType = 4) =>
        $"<divisions>{divisions}</divisions><key>{key}</key><time><beats>{beats}</beats><beat-type>{beatType}</beat-type></time>";

    [Theory]
    [InlineData(0, "major", "C Major", 65)]
    [InlineData(2, "dorian", "E Dorian", 66)]
    [InlineData(-7, "minor", "A\u266D Minor", 64)]
    public async Task KeySignature_FromFifthsAndMode_SetsTonicAndAltersLetters(int fifths, string mode, string key, short fourthOctaveF)
    {
        var part = await Import(Attrs(key: $"<fifths>{fifths}</fifths><mode>{mode}</mode>"),
            "<note><pitch><step>F</step><octave>4</octave></pitch><duration>4</duration><type>whole</type></note>");

        // In the data, F at octave 4 is 65 with no sharps or flats, 66 when two sharps raise F,
        // and 64 when seven flats lower it, so the key alters the letter itself.
        Assert.Equal(key, part.GetKeySignature(0).ToString());
        Assert.Equal(fourthOctaveF, part.PrimaryStaff.Measures[0].Marks[0].Notes[0].Pitch.ToSemitoneNumber());
    }

    [Theory]
    [InlineData(6, 8, 4, 12)]
    public async Task TimeSignature_SetsMeasureLengthAndFillsShortMeasuresWithARest(int beats, int beatType, int divisions, long measureLength)
    {
        var note = string.Format(Quarter, divisions);
        var part = await Import(Attrs(divisions, beats: beats, beatType: beatType), note, note);

        var measures = part.PrimaryStaff.Measures;
        Assert.Equal(measureLength, part.GetTempoAtBeatNumber(0).MeasureBeatDuration);
        // Measure 2 starting at 12 shows that the first measure keeps its full 6/8 length even
        // though it holds only one quarter.
        Assert.Equal(measureLength, measures[1].BeatNumber);
        // With 4 divisions, the quarter ends at 4, so the filling rest starts at 4 and lasts 12 -
        // 4 = 8.
        var rest = measures[0].Marks.Last().Notes.Single();
        Assert.Equal((true, divisions, measureLength - divisions), (rest.Flags.HasFlag(NoteFlag.Rest), rest.BeatNumber, rest.BeatDuration));
    }

    [Theory]
    [InlineData(4, BeatFragment.Quarter)]
    [InlineData(6, BeatFragment.Quarter)]
    public async Task Duration_WithoutType_IsWrittenAsTheLongestValueThatFits(int duration, BeatFragment fragment)
    {
        // At 4 divisions per quarter, a duration of 4 is exactly a quarter; a duration of 6 is
        // also expected to come out as Quarter, the longest plain value that fits.
        var part = await Import(Attrs(4), $"<note><pitch><step>C</step><octave>5</octave></pitch><duration>{duration}</duration></note>");

        Assert.Equal(fragment, part.PrimaryStaff.Measures[0].Marks[0].Notes[0].BeatFragment);
    }

    [Theory]
    [InlineData("<beat-unit>quarter</beat-unit><per-minute>60</per-minute>", "<beat-unit>quarter</beat-unit><per-minute>120</per-minute>", 6)]
    [InlineData("<beat-unit>quarter</beat-unit><beat-unit-dot/><per-minute>40</per-minute>", "<beat-unit>half</beat-unit><per-minute>30</per-minute>", 8)]
    [InlineData("<beat-unit>quarter</beat-unit><per-minute>60</per-minute>", "<beat-unit>quarter</beat-unit><beat-unit>half</beat-unit>", 6)]
    public async Task Metronome_MarksMakeTheTimeMap(string first, string second, int secondsForTwoMeasures)
    {
        string Measure(string metronome) =>
            $"<direction><direction-type><metronome>{metronome}</metronome></direction-type></direction>" +
            "<note><pitch><step>C</step><octave>5</octave></pitch><duration>4</duration><type>whole</type></note>";
        var part = await Import(Attrs(), Measure(first), Measure(second));

        // The first measure takes 4 seconds at quarter = 60 (a dotted quarter at 40 gives the same
        // rate). The second mark sets measure 2: quarter = 120 adds 2 seconds for 6, half = 30
        // adds 4 for 8, and quarter = half doubles the rate for 6.
        Assert.Equal(4m, part.GetTimeOfBeatNumber(4));
        Assert.Equal(secondsForTwoMeasures, part.GetTimeOfBeatNumber(8));
        // GetBeatAtTime is checked as the inverse of GetTimeOfBeatNumber at the end of measure 2.
        Assert.Equal(8, part.GetBeatAtTime(secondsForTwoMeasures));
    }

    [Theory]
    [InlineData("start", "stop", 1, true)]
    [InlineData(null, "stop", 0, false)]
    [InlineData("start", null, 0, false)]
    public async Task Ties_PairAStartWithTheNextStopOnTheSameLine(string first, string second, int ties, bool secondTiedToFirst)
    {
        // A C4 half note follows each C5 half note, so a tie started on C5 must skip that C4 and
        // pair with the C5 in measure 2.
        string Note(string tie, int octave = 5) =>
            $"<note><pitch><step>C</step><octave>{octave}</octave></pitch><duration>2</duration><type>half</type>" +
            (tie == null ? "" : $"<notations><tied type=\"{tie}\"/></notations>") + "</note>";
        var part = await Import(Attrs(), Note(first) + Note(null, 4), Note(second) + Note(null, 4));

        var tieSpans = part.Spans.OfType<SlipSpan>().Where(s => s.Slip == SlipType.Tie).ToList();
        Assert.Equal(ties, tieSpans.Count);
        Assert.Equal(secondTiedToFirst, NoteFlags.IsTiedToPriorNote(part.PrimaryStaff.Measures[1].Marks[0].Notes[0].Flags));
        // The paired tie starts at 0 and spans 4, the two C5 half notes.
        if (ties > 0) Assert.Equal((0L, 4L), (tieSpans[0].BeatNumber, tieSpans[0].BeatDuration));
    }

    [Theory]
    [InlineData("<wedge type=\"crescendo\"/>", "<wedge type=\"stop\"/>", "DynamicsSpan", 2, "Stop, Crescendo")]
    [InlineData("<octave-shift type=\"down\" size=\"8\"/>", "<octave-shift type=\"stop\" size=\"8\"/>", "OctaveSpan", 2, "Stop, Down")]
    [InlineData("<words font-size=\"large\">cantabile</words>", null, "WordsSpan", 0, "None")]
    public async Task Directions_OpenAndCloseSpans(string start, string stop, string type, long duration, string flags)
    {
        string Direction(string d) => d == null ? "" : $"<direction><direction-type>{d}</direction-type></direction>";
        var note = string.Format(Quarter, 1);
        var part = await Import(Attrs(), Direction(start) + note + note + Direction(stop) + note + note);

        var span = part.Spans.Single(s => s.TypeName == type);
        // Spans open before the first quarter and close after the second, so wedges and octave
        // shifts last 2; a words direction with no stop has duration 0.
        Assert.Equal((0L, duration, flags), (span.BeatNumber, span.BeatDuration, span.Flags.ToString()));
        if (span is WordsSpan words) Assert.Equal(("cantabile", 14L), (words.Text, words.Val1));
    }

    [Theory]
    [InlineData("Acoustic Grand Piano", InstrumentType.Piano, InstrumentCategory.Piano)]
    [InlineData("English Horn", InstrumentType.EnglishHorn, InstrumentCategory.Reed)]
    [InlineData("banjo", InstrumentType.Banjo, InstrumentCategory.PluckedStrings)]
    [InlineData("Kazoo", InstrumentType.Unknown, InstrumentCategory.Unknown)]
    [InlineData(null, InstrumentType.Unknown, InstrumentCategory.Unknown)]
    public void InstrumentNames_MapToTypeAndCategory(string name, InstrumentType type, InstrumentCategory category)
    {
        // The data shows that lowercase "banjo" still maps to Banjo, and that both an unknown name
        // and null fall back to Unknown for type and category.
        var parsed = InstrumentTypes.FromString(name);

        Assert.Equal((type, category), (parsed, parsed.ToInstrumentCategory()));
    }
}
