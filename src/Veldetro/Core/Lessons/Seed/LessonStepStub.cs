/*
 * Seeds one lesson step from its web page's asset directory. The constructor reads _lesson.json
 * from that directory, or writes a default file if none exists. It then resolves the
 * SheetMusicPath in the metadata against ExercisesSeed.AllScores into a score, and optionally a
 * part and a segment. UpdateDataModel later copies those ids, the page and lesson ids, and any
 * optional metadata onto the stored LessonStep.
 */
using System;
using System.IO;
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
using Veldetro.Core.Files.Data;
using Veldetro.Core.Lessons;
using Veldetro.Core.Lessons.Data;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.WebPages.Data;
using Veldetro.Core.WebPages.Seed;
using TuneLib;
using static Serilog.Events.LogEventProperty;

namespace Veldetro.Core.Lessons.Seed;

public class LessonStepStub : DataStubId<LessonStep>
{
    public WebPageContentStub WebPage { get; set; }

    public Songs.Scores.Score? Score { get; private set; }
    public Songs.Scores.ScorePart? ScorePart { get; private set; }
    public Songs.Scores.Segmentation.ScoreSegment? ScoreSegment { get; private set; }
    public LessonMeta Meta { get; private set; }
    public LessonStub Lesson { get; private set; }

    public LessonStepStub(IZContext context, string id, LessonStub lesson, WebPageContentStub webPage) : base(id)
    {
        WebPage = webPage;
        Lesson = lesson;

        string jsonFp = GetLessonJsonFp(context);
        if (File.Exists(jsonFp))
        {
            Meta = ZJson.DeserializeObject<LessonMeta>(File.ReadAllText(jsonFp));
        }
        else
        {
            // A missing metadata file is created with defaults, so later runs read that file
            // instead of creating it again.
            Meta = new LessonMeta { Context = context };
            File.WriteAllText(jsonFp, ZJson.SerializeObject(Meta));
        }

        if (Meta.SheetMusicPath != null)
        {
            // The path has the form credit/score[/part[/segment]]. For example, "x/y" selects only
            // score y, and "x/y/p/s" also selects part p and segment s. Extra pieces after the
            // fourth are ignored.
            string[] path = Meta.SheetMusicPath.Split('/');
            if(path.Length < 2)
                throw new Exception("Sheet music path not long enough " + Meta.SheetMusicPath);

            string creditSlug = path.First();
            string scoreSlug = path[1];
            // A slug with no match throws at construction, so a bad path stops seeding this step
            // instead of storing a step with no score.
            Score = ExercisesSeed.AllScores.FirstOrDefault(s => s.ArtistSlug == creditSlug && s.Slug == scoreSlug) 
                    ?? throw new NullReferenceException("Score not found: " + creditSlug + "/" + scoreSlug);

            if (path.Length > 2)
            {
                string partSlug = path[2];
                ScorePart = Score.Parts.FirstOrDefault(p => p.Id == partSlug) 
                            ?? throw new NullReferenceException("ScorePart not found: " + creditSlug + "/" + scoreSlug+ "/" + partSlug);

                if (path.Length > 3)
                {
                    string segSlug = path[3];
                    ScoreSegment = ScorePart.Segments.FirstOrDefault(p => p.Id == segSlug) 
                                   ?? throw new NullReferenceException("ScoreSegment not found: " + creditSlug + "/" + scoreSlug+ "/" + partSlug + "/" + segSlug);
                }
            }
        }
    }

    protected override Task UpdateDataModel(IZContext context, LessonStep dbData, bool isInsert)
    {
        dbData.WebPageContentId = WebPage.ItemId;
        dbData.LessonId = Lesson.ItemId;
        // When no sheet music is set, all three score ids are written as null.
        dbData.ScorePartScoreId = Score?.Id;
        dbData.ScorePartId = ScorePart?.Id;
        dbData.ScoreSegmentId = ScoreSegment?.Id;

        // Null PassingLevel or Order values leave the stored values untouched, so on an update
        // they keep whatever the database already holds.
        if (Meta.PassingLevel != null)
            dbData.PassingLevel = Meta.PassingLevel.Value;

        if (Meta.Order != null)
            dbData.Order = Meta.Order.Value;

        if (Score != null)
        {
            // The playable id is built from the score id, the part id and the segment's
            // PlayableIndex. With no segment the index is 0, and with no part it uses a null part
            // id.
            dbData.PlayableId = new Songs.Scores.PlayableIdentifier(Score.Id, ScorePart?.Id, ScoreSegment?.PlayableIndex ?? 0).ToString();
        }

        return Task.CompletedTask;
    }

    private string GetLessonJsonFp(IZContext context)
    {
        return Path.Combine(WebPage.GetWebPageAssetDir(context), "_lesson.json");
    }
}
