/*
 * Checks ScalesSeed in two ways. Seeding a fresh app yields one Scales song whose scores follow
 * the order of CircleOfFifths.GetKeySignatures(true). Asking for a single key's scores, without
 * seeding, builds one B-flat minor piano score with its segments and exercise playables.
 */
using IZ.Core.Contexts;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Sounds.Notes;
using Xunit;

namespace Tune.Tests;

[Collection("Seeds")]
public class ScalesSeedTests
{
    [Fact]
    public async Task SeedsAScaleSongWithAScoreForEveryKeyOfTheCircleOfFifths()
    {
        using var app = new ZApp();
        var seed = new ScalesSeed();

        await seed.Seed(app);

        var song = app.QueryFor<Song>().Single();
        Assert.Equal(("scales", "Scales", SongClassification.Exercise, License.Public), (song.Id, song.Title, song.Classification, song.License));
        Assert.Equal(CircleOfFifths.GetKeySignatures(true).Select(k => k.ToString()), song.Scores.Select(s => s.Parts.Single().GetKeySignature(0).ToString()));
        // Titles must number 30 once duplicates are removed, so two key signatures that produced
        // the same title would lower the count.
        Assert.Equal(30, song.Scores.Select(s => s.Title).Distinct().Count());
        Assert.Contains("exercises/f-sharp-major-scale", song.Scores.Select(s => s.GetFullSlug()));
        Assert.All(song.Scores, s => Assert.Contains(s, TuneLib.ExercisesSeed.AllScores));
    }

    [Fact]
    public void GivesKeySignatureScoresWhoseNotesAreTheKeysScale()
    {
        // Only a Context is set here, so GetKeySignatureScores builds its score without Seed
        // having been run against an app.
        var seed = new ScalesSeed { Context = new TestContext() };
        var key = new KeySignature(NoteProperName.BFlat, SongKeyMode.Minor);

        var score = seed.GetKeySignatureScores(key).Single();
        var part = score.Parts.Single();
        var notes = part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).SelectMany(m => m.PlayedNotes).ToList();

        Assert.Equal("BFlat Minor Scale", score.Title);
        Assert.Equal(88, part.GetTempoAtBeatNumber(0).Bpm);
        Assert.Equal(["Single Octave", "Ascending Section", "Descending Section", "Contrary Ascending Section", "Contrary Descending Section"], part.Segments.Select(s => s.Heading));
        // Distinct keeps the order of first appearance, so the scale's letters must also come out
        // in order starting on the tonic.
        Assert.Equal(["B♭", "C", "D♭", "E♭", "F", "G♭", "A♭"], notes.Select(n => n.NoteUnicode).Distinct());
        Assert.Equal("B♭", part.PrimaryStaff.Measures[0].Marks[0].Notes[0].NoteUnicode);
        // The exercise playables are the part's own segments, matched by Id and in the same order.
        Assert.Equal(part.Segments.Select(s => s.Id), seed.GetKeySignatureExercisePlayables(key).Cast<ScoreSegment>().Select(s => s.Id));
        Assert.Single(seed.GetKeySignatureExerciseParts(key));
        // Asking for violin scores returns none for this key.
        Assert.Empty(seed.GetKeySignatureScores(key, InstrumentType.Violin));
    }
}
