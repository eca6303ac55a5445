/*
 * Tests chord analysis on keys pressed and released on a NoteTracker, and on the one-part
 * chords.xml score, which holds a C chord on beats 0 to 3 and then an F chord. It covers grouping
 * marks by chord, scoring skill patterns and splitting the part into segments and chunks.
 */
using TuneLib;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Veldetro.Xml.MusicXml;
using Xunit;

namespace Tune.Tests;

public class ChordAnalysisTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test imports into its own
    /// TestContext.
    /// </summary>
    private readonly TestContext _ctx = new();

    private async Task<ScorePart> ImportChords() =>
        (await _ctx.ScoreFromMusicXmlFile(Path.Combine(AppContext.BaseDirectory, "Data", "chords.xml"))).Score.Parts.Single();

    [Fact]
    public void NoteTracker_DescribesTheHeldKeys()
    {
        using var tracker = new NoteTracker(_ctx);
        foreach (short key in new short[] { 60, 64, 67 }) tracker.OnNotePressed(key);
        Assert.Equal("C", tracker.GetDescription());

        // After the next three steps the held keys are 60 and 61, so the released 64 and 67 no
        // longer appear in the description.
        tracker.OnNoteReleased(67);
        tracker.OnNotePressed(61);
        tracker.OnNoteReleased(64);
        Assert.Equal("C + C\u266F", tracker.GetDescription());

        tracker.OnNoteReleased(60);
        tracker.OnNoteReleased(61);
        Assert.Equal("", tracker.GetDescription());
    }

    [Fact]
    public async Task ScorePatternMatcher_GroupsMarksByChordIntoSkillPatterns()
    {
        var part = await ImportChords();

        var chords = part.GroupMarksByChord();
        Assert.Equal(new[] { "C", "F" }, chords.Select(c => c.Chord.ToString()));
        Assert.Equal(new long[] { 0, 1, 2, 3 }, chords[0].Marks.Select(m => m.BeatNumber));

        var matches = part.PrimaryStaff.ToScorePatterns();
        Assert.Equal(new[] { (NoteProperName.C, MusicInterval.Major), (NoteProperName.F, MusicInterval.Major) },
            matches.Select(m => (m.RootNote, m.Interval)));

        // The pattern whose id ends in Major+0_4_7_12 scores 1 on all four marks of the C chord,
        // but 0 once the first mark is dropped.
        var arpeggio = SkillsSeed.PatternsForKey(new KeySignature()).Single(p => p.Id.EndsWith("Major+0_4_7_12"));
        Assert.Equal(1, arpeggio.ScoreMarks(NoteName.C, matches[0].Marks));
        Assert.Equal(0, arpeggio.ScoreMarks(NoteName.C, matches[0].Marks.Skip(1).ToList()));
    }

    [Fact]
    public async Task ScoreSegment_ChunksAPartBySectionsAndChords()
    {
        var part = await ImportChords();

        Assert.Equal(new[] { (0L, 4L, SongSection.Melody), (4L, 4L, SongSection.Chorus) },
            part.Segments.Select(s => (s.BeatNumber, s.BeatDuration, s.Section)));
        Assert.Equal(new[] { "C", "F" }, part.Segments.Select(s => s.Chunks.Single().Root.ToString()));
        Assert.Equal(new[] { -1L, -2L }, part.Segments.Select(s => s.PlayableIndex));

        // A segment built from beat ranges 0–4 and 4–8 gets one chunk per range, each rooted on
        // that range's chord. It spans 8 beats, from measure 0 to measure 1.
        var segment = part.CreateSegment().WithChunk(new BeatRange(0, 4)).WithChunk(new BeatRange(4, 8));
        Assert.Equal(new[] { (0L, 4L, "C"), (4L, 4L, "F") }, segment.Chunks.Select(c => (c.BeatNumber, c.BeatDuration, c.Root.ToString())));
        Assert.Equal((0L, 8L, 1L), (segment.MeasureStart, segment.BeatDuration, segment.MeasureStop));
    }
}
