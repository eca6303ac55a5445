/*
 * Grades played notes offline against parts loaded from MusicXML, with no server. Each test builds
 * PlayedNote values, either from packed "semitone|start|end" strings or one key at a time. It
 * grades them with part.Grade or a GradedAttempt, then checks the hit, extra, accuracy, timing,
 * score and point totals.
 */
using System.Globalization;
using IZ.Core.Contexts;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Xml.MusicXml;
using Xunit;

namespace Tune.Tests;

/// <summary>Grading played notes against scale.xml: 16 quarter notes at 60 bpm, one a second, C4 up to C5 and back.</summary>
public class GradingTests
{
    /// <summary>
    /// The 16 semitones of scale.xml in play order: one note per beat, so index i is due at i
    /// seconds.
    /// </summary>
    private static readonly int[] Scale = [60, 62, 64, 65, 67, 69, 71, 72, 72, 71, 69, 67, 65, 64, 62, 60];
    private readonly TestContext _ctx = new();

    /// <summary>
    /// Loads Data/scale.xml from beside the test assembly and returns its first part.
    /// </summary>
    internal static async Task<ScorePart> LoadScale(IZ.Core.Contexts.IZContext ctx) =>
        (await ctx.ScoreFromMusicXmlFile(Path.Combine(AppContext.BaseDirectory, "Data", "scale.xml"))).Score.Parts[0];

    /// <summary>Notes packed as "semitone|start|end"; each pressed for the given length.</summary>
    private PlayedNote[] Play(IEnumerable<(int semitone, decimal start)> notes, decimal held = 1) =>
        notes.Select(n => new PlayedNote(_ctx, string.Create(CultureInfo.InvariantCulture, $"{n.semitone}|{n.start}|{n.start + held}"), "attempt")).ToArray();

    /// <summary>
    /// In every row, score is the mean of accuracy and timing: 10000 and 7500 average to 6750 ...
    /// wait, 6000 and 7500 average to 6750, and 10000 and 6522 average to 8261.
    /// </summary>
    [Theory]
    [InlineData("all right", 16, 0, 10000, 10000, 10000, 6625)]
    [InlineData("some wrong", 12, 4, 6000, 7500, 6750, 3250)]
    [InlineData("late", 16, 0, 10000, 6522, 8261, 4320)]
    [InlineData("missing", 8, 0, 5000, 5000, 5000, 2700)]
    public async Task GradeScoresAnAttemptByTheNotesPlayed(string played, uint hit, uint extra, short accuracy, short timing, short score, ulong points)
    {
        var part = await LoadScale(_ctx);
        // "some wrong" raises the notes at indexes 2, 6, 10 and 14 by a semitone, which gives 12
        // hits and 4 extras. "late" starts every note 0.1 s after its beat. "missing" plays only
        // the first eight notes.
        var notes = played switch
        {
            "some wrong" => Scale.Select((s, i) => (i % 4 == 2 ? s + 1 : s, (decimal)i)),
            "late" => Scale.Select((s, i) => (s, i + 0.1m)),
            "missing" => Scale.Take(8).Select((s, i) => (s, (decimal)i)),
            _ => Scale.Select((s, i) => (s, (decimal)i)),
        };

        var attempt = part.Grade(SkillLevel.Expert, Play(notes));

        Assert.Equal((hit, 16u, extra), (attempt.NotesHit, attempt.NoteCount, attempt.NotesExtra));
        Assert.Equal((accuracy, timing, score, points), (attempt.Accuracy, attempt.Timing, attempt.Score, attempt.Points));
    }

    /// <summary>The first measure played with every note the same seconds late (negative: early), held a second.</summary>
    [Theory]
    [InlineData(0.02, 4, 0, 10000)]
    [InlineData(-0.1, 4, 0, 6522)]
    [InlineData(0.3, 0, 4, 0)]
    public async Task PressesWithinTheHitWindowHitTheirNotesWithTimingFallingOffPastThePerfectWindow(double late, uint hit, uint extra, short timing)
    {
        // Four first-chunk notes shifted by the same amount. A shift of 0.02 s still scores full
        // timing; 0.1 s early hits but lowers timing to 6522, the same value as 0.1 s late; 0.3 s
        // late misses all four notes, and the presses count as extras.
        var part = await LoadScale(_ctx);

        var opts = GradingOptions.ForPlayable(part.Segments[0].Chunks[0]).WithSkillLevel(SkillLevel.Expert);

        // The i-th note starts at i plus late seconds; for example, with late -0.1, index 3 starts
        // at 2.9 s.
        var attempt = part.Grade(opts, Play(Scale.Take(4).Select((s, i) => (s, i + (decimal)late))));

        Assert.Equal((hit, extra, timing), (attempt.NotesHit, attempt.NotesExtra, attempt.Timing));
    }

    /// <summary>
    /// A C major triad waited for at the intro level, its keys pressed one by one and held: each
    /// press regrades the held keys, and a held key is still one press, so the chord passes.
    /// </summary>
    [Fact]
    public async Task AChordPressedKeyByKeyAndHeldPassesTheIntroLevel()
    {
        // A single measure holding one whole-note C major chord: C4, then E4 and G4, each marked
        // as a chord note.
        var part = (await _ctx.ScoreFromMusicXmlString("""
            <score-partwise><part-list><score-part id="P1"><part-name>Piano</part-name></score-part></part-list><part id="P1"><measure number="1">
            <attributes><divisions>1</divisions><time><beats>4</beats><beat-type>4</beat-type></time><clef><sign>G</sign><line>2</line></clef></attributes>
            <note><pitch><step>C</step><octave>4</octave></pitch><duration>4</duration><type>whole</type></note>
            <note><chord/><pitch><step>E</step><octave>4</octave></pitch><duration>4</duration><type>whole</type></note>
            <note><chord/><pitch><step>G</step><octave>4</octave></pitch><duration>4</duration><type>whole</type></note>
            </measure></part></score-partwise>
            """)).Score.Parts[0];
        var attempt = _ctx.CreateModelId<GradedAttempt>();
        attempt.LoadScorePartGrading(part, part.ToGradingOptions().WithSkillLevel(SkillLevel.MelodyIntro));
        var held = new List<PlayedNote>();
        foreach (var key in new short[] { 60, 64, 67 })
        {
            // The keys go down at 0, 0.2 and 0.4 s. Each press passes every key held so far as the
            // pressed set, so the grader sees the chord build up while earlier keys stay held.
            held.Add(new PlayedNote(_ctx, key, held.Count * .2m));
            attempt.AddPlayedNote(held[^1], true, held.ToArray());
        }
        // Grading is finished before the totals are read.
        attempt.OnEnding();

        // All three chord notes hit with an attack timing of 0, even though the presses are
        // staggered.
        Assert.Equal((3u, 0m), (attempt.NotesHit, attempt.TimingAttack));
        Assert.Empty(attempt.GetReasonsNotLevelUp());
    }
}
