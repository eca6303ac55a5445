/*
 * Seeds a lesson from its web page and the step stubs collected in Steps, and reads a _cover.png
 * from the lesson's markdown directory. UpdateDataModel upserts each step against the matching
 * stored step and replaces the lesson's steps with the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrewedInk.CsvSupport;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.IO;
using IZ.Core.Json;
using NUlid;
using Serilog.Events;
using Veldetro.Core.Auth.Identities.Data;
using Veldetro.Core.Data;
using Veldetro.Core.Emails.Data;
using Veldetro.Core.Files;
using Veldetro.Core.Files.Data;
using Veldetro.Core.Lessons;
using Veldetro.Core.Lessons.Data;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages.Data;
using Veldetro.Core.WebPages.Seed;
using static Serilog.Events.LogEventProperty;
using static TuneLib.FileSeed;

namespace Veldetro.Core.Lessons.Seed;

public class LessonStub : DataStubId<Lesson>
{
    public WebPageContentStub WebPage { get; set; }
    public List<LessonStepStub> Steps { get; private set; } = [];
    public DataFileContent CoverImage { get; set; }

    /// <summary>
    /// The lesson page comes first, followed by each step's page, and Union removes repeated page
    /// stubs.
    /// </summary>
    public List<WebPageContentStub> AllPages => 
        new List<WebPageContentStub>([WebPage]).Union(Steps.Select(s => s.WebPage)).ToList();

    public LessonStub(IZContext context, string id, WebPageContentStub webPage) : base(id)
    {
        // When webPage is null, WebPage stays unset, yet UpdateDataModel reads WebPage.ItemId, so
        // it must be assigned before that runs.
        if (webPage != null)
            WebPage = webPage;

        CoverImage = DataFileContent.ReadFromMarkdownDir(context, "lessons/" + id, "_cover.png");
    }

    protected override async Task UpdateDataModel(IZContext context, Lesson data, bool isInsert)
    {
        data.WebPageContentId = WebPage.ItemId;
        data.Title = WebPage.Title;

        List<LessonStep> newSteps = [];
        foreach (LessonStepStub step in Steps)
        {
            // Each stub gets the stored step with the same ItemId, or null when none exists yet,
            // and steps are processed one at a time in list order.
            newSteps.Add(await step.Upsert(context, data.Steps.FirstOrDefault(s => s.ItemId == step.ItemId)));
        }

        // Stored steps that no stub matches are left out of the new list.
        data.Steps = newSteps;
        // With no cover image, the lesson's cover file is set to null.
        data.CoverImageFile = CoverImage == null ? null : await UpdateFile(context, CoverImage);
    }
}
