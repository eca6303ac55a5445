/*
 * Checks the exercise stub builders in C major. ChunkStub.CreateGroups splits a run by mark
 * counts, and ScoreStub.Stub refuses stubs whose measure durations, chords or staff lengths do not
 * agree. Each refusal is an ArgumentException whose message begins with the expected text.
 */
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Songs.Seeds.Stubs.Chunkers;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Sounds.Notes;
using Xunit;

namespace Tune.Tests;

/// <summary>The rules the exercise seeds rest on: chunking a run, and the checks made while stubs become a score.</summary>
public class SeedStubRuleTests
{
    private static readonly KeySignature C = new(NoteProperName.C, SongKeyMode.Major);

    [Theory]
    [InlineData(new[] { 4, 3 }, 15, new[] { 4, 3, 4, 3, 1 })]
    [InlineData(new[] { 3, 1 }, 8, new[] { 3, 1, 3, 1 })]
    [InlineData(new[] { 5 }, 3, new[] { 3 })]
    public void ChunkByMarkCount_TakesTheGroupSizesInTurn(int[] sizes, int marks, int[] expected)
    {
        // Each mark holds one note climbing the C major scale, and the octave steps up every seven
        // marks; the same run serves as both primary and secondary notes.
        var run = Enumerable.Range(0, marks).Select(i => new[] { new ScaleNote(C, C.Scale.Notes[i % 7], (short)(i / 7), false) }).ToArray();
        var chunk = new ChunkStub(run, run, C.Scale.Fingerings);

        var groups = chunk.CreateGroups(new ChunkByMarkCount(C, sizes));

        // The sizes repeat in turn and the last group takes what is left: 15 marks with sizes 4
        // and 3 give 4, 3, 4, 3 and a final 1, while 3 marks with size 5 give one group of 3.
        Assert.Equal(expected, groups.Select(g => g.Size));
        Assert.Equal(chunk.PrimaryNotes, groups.SelectMany(g => g.PrimaryNotes));
        Assert.Equal(chunk.SecondaryNotes, groups.SelectMany(g => g.SecondaryNotes));
        Assert.All(groups, g => Assert.Equal("C", g.Chord.ToString()));
    }

    private static MarkStub[] Marks(ushort octave, params long[] durations) =>
        durations.Select(d => new MarkStub(new NoteStub(C, NotePitch.FromLetter(NoteLetter.C, octave), d))).ToArray();

    [Theory]
    [InlineData("measure ending", "Measures have unequal durations 8/12")]
    [InlineData("chunk without chord", "Chunk 0 has no chord")]
    [InlineData("staves of unequal length", "Unequal staff lengths 16/32")]
    public void StubsThatDoNotLineUpAreRefused(string fault, string message)
    {
        // In the measure-ending case the primary marks total 4 + 4 = 8 and the secondary marks 4 +
        // 8 = 12, which matches the expected "8/12".
        var (pri, sec) = fault switch
        {
            "measure ending" => (Marks(5, 4, 4), Marks(4, 4, 8)),
            "chunk without chord" => (Marks(5, 16), Marks(4, 16)),
            _ => (Marks(5, 8, 8), Marks(4, 16, 4)),
        };
        var chunk = new ChunkStub(pri, sec, pri, sec) { Chord = fault == "chunk without chord" ? null : new KeyedChord(NoteProperName.C, ScaleDegree.Mediant | ScaleDegree.Dominant, C) };

        var ex = Assert.Throws<ArgumentException>(() =>
        {
            var segment = new SegmentStub(chunk);
            // Only the measure-ending case calls WithMeasureEnding(false); the other two cases
            // keep the segment's default.
            if (fault == "measure ending") segment.WithMeasureEnding(false);
            new ScoreStub("Faulty", C, new ScorePartStub().WithSegment(segment)).Stub(new TestContext());
        });
        Assert.StartsWith(message, ex.Message);
    }
}
