/*
 * Exercises the seeded lesson catalogue: seeding creates lessons from their web pages, lessons are
 * read both from app data and through the client request layer, a trainer walks a lesson's playing
 * steps, and a lesson whose page is published in the future is hidden. The tests are in the Seeds
 * collection, so xUnit does not run them in parallel with other tests in that collection.
 */
using IZ.Client.Queries;
using IZ.Client;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Client;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs;
using Veldetro.Core.WebPages;
using Xunit;

namespace Tune.Tests;

[Collection("Seeds")]
public class LessonTests
{
    /// <summary>
    /// Each test seeds its own app, so a change such as the publish date below does not carry over
    /// to other tests.
    /// </summary>
    private static async Task<ZApp> SeededApp()
    {
        var app = new ZApp();
        await Lib.TuneLib.SeedAll(app);
        return app;
    }

    [Fact]
    public async Task SeedsLessonsFromTheirPages()
    {
        using var app = await SeededApp();

        var lessons = await app.QueryFor<Lesson>().Fetch(l => l.Steps).LoadDataModelsAsync();
        var firstNotes = lessons.Single(l => l.Id == "first-notes");
        Assert.Equal(["first-chords", "first-notes", "first-scales"], lessons.Select(l => l.Id).Order());
        Assert.Equal("First Notes", firstNotes.Title);
        Assert.Equal("lessons/first-notes", firstNotes.WebPageContentId);
        // Steps are ordered by their Order field, and each step id is prefixed with its lesson's
        // id.
        Assert.Equal(["first-notes/middle-c", "first-notes/c-major-scale"], firstNotes.Steps.OrderBy(s => s.Order).Select(s => s.Id));
        Assert.Equal("lessons/first-notes/c-major-scale", firstNotes.Steps.Single(s => s.Order == 1).WebPageContentId);
    }

    [Fact]
    public async Task QueriesLessonsThroughTheRequestLayer()
    {
        using var app = await SeededApp();
        var client = new ClientContext(app);

        var lessons = await client.BeginRequest<LessonQuery>().GetLessons().Execute();
        var lesson = await client.BeginRequest<LessonQuery>().GetLesson("first-chords").Execute();

        Assert.Equal(3, lessons.Count);
        Assert.Equal("First Chords", lesson.WebPageContent.Title);
        Assert.Equal(2, lesson.Steps.Count);
    }

    private class Cache(IZContext context) : TuneClientCache(context)
    {
        public override string DiskPath => "";
    }

    /// <summary>A seeded lesson loaded through the client cache carries its steps' score parts: the lesson trainer
    /// walks First Scales' one playing step, the G major scale's part, once.</summary>
    [Fact]
    public async Task LessonTrainerWalksTheStepsOfASeededLesson()
    {
        using var app = await SeededApp();
        var client = new PracticeClient(app);
        var lesson = await new Cache(client).LoadLesson("first-scales");
        var trainer = new LessonTrainer(new UserTrainingState(client, client.User, null, InstrumentType.Piano), lesson);

        var steps = new List<(string, string)>();
        // GetNextScoreTrainer takes the previous trainer, starting from null, and returns null
        // once no playing step remains, which ends the loop.
        for (var t = await trainer.GetNextScoreTrainer(null); t != null; t = await trainer.GetNextScoreTrainer(t)) steps.Add((t.ScorePart.ScoreId, t.ScorePart.Id));

        Assert.Equal([("g-major-scale", "0")], steps);
    }

    [Fact]
    public async Task LessonsWhosePageIsNotYetPublishedAreHidden()
    {
        using var app = await SeededApp();
        // Moving the page's PublishedAt a day ahead is enough to hide its lesson from both
        // queries.
        app.Data.All<WebPageContent>().Single(p => p.Id == "lessons/first-chords").PublishedAt = DateTime.UtcNow.AddDays(1);
        var client = new ClientContext(app);

        var lessons = await client.BeginRequest<LessonQuery>().GetLessons().Execute();

        Assert.Equal(["first-notes", "first-scales"], lessons.Select(l => l.Id).Order());
        // A hidden lesson looked up by id fails as not found, wrapped in GraphException.
        Assert.IsType<KeyNotFoundException>((await Assert.ThrowsAsync<GraphException>(() => client.BeginRequest<LessonQuery>().GetLesson("first-chords").Execute())).InnerException);
    }
}
