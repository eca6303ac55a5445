/*
 * Builds lesson seed stubs from web page stubs whose ItemId starts with "lessons/", then links
 * sheet music pages back to the lesson pages that use them. A path lessons/<lesson> supplies the
 * lesson's own page, and lessons/<lesson>/<step> adds a step carrying that page. Stubs are cached
 * in _lessons by lesson id, so many pages of one lesson merge into one stub. GetStubs builds that
 * list, then makes three passes that group steps by score, score part and segment page path and
 * mark the lesson pages as related to each matching sheet-music page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Api.Exec;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.Lessons.Seed
{
    public class LessonsSeed : DataSeed<Lesson, LessonStub>
    {
        /// <summary>
        /// Lesson stubs keyed by the path part after "lessons/". Once filled, StubLessons returns
        /// these instead of rebuilding.
        /// </summary>
        private readonly Dictionary<string, LessonStub> _lessons = new Dictionary<string, LessonStub>();
        public override bool StubOnClient => true;

        /// <summary>
        /// Existing lessons are fetched together with their steps.
        /// </summary>
        protected override IZQueryable<Lesson> FetchQuery() => base.FetchQuery().Fetch(l => l.Steps);

        private List<LessonStub> StubLessons()
        {
            if (_lessons.Any()) return _lessons.Values.ToList();
            // Every page of one lesson returns the same cached stub, so Distinct collapses them to
            // a single entry.
            return TuneLib.WebPageSeed.Stubs.Where(l => l.ItemId.StartsWith("lessons/")).Select(StubLessonFromPage).Distinct().ToList();
        }

        private LessonStub StubLessonFromPage(WebPageContentStub webPage)
        {
            // For "lessons/intro/warmup", removing the first part leaves [intro, warmup]: intro
            // names the lesson and warmup the step. For "lessons/intro" only intro remains, and
            // the page becomes the lesson's own page.
            var split = webPage.ItemId.Split('/').ToList();
            split.RemoveAt(0);
            if (!split.Any()) throw new SystemException("Invalid lesson web page " + webPage.ItemId);
            var lesson = StubLesson(split.First(), split.Count == 1 ? webPage : null);
            split.RemoveAt(0);
            if (!split.Any()) return lesson;

            // Deeper paths such as lessons/a/b/c only log a warning; the step takes the second
            // part and ignores the rest.
            if (split.Count > 1) ZContexts.Warning(Log, "Lesson has too many path parts {path}", webPage.ItemId);
            StubLessonStep(lesson, split.First(), webPage);

            return lesson;
        }
        
        private LessonStepStub StubLessonStep(LessonStub lesson, string path, WebPageContentStub webPage)
        {
            var id = lesson.ItemId + "/" + path;
            // Step ids are the lesson id plus the path, so a step seen again is reused instead of
            // being added twice.
            var lessonStep = lesson.Steps.FirstOrDefault(s => s.ItemId == id);
            if (lessonStep == null) lesson.Steps.Add(lessonStep = new LessonStepStub(Context, id, lesson, webPage));
            return lessonStep;
        }

        private LessonStub StubLesson(string id, WebPageContentStub webPage)
        {
            LessonStub lesson;
            // The first page seen for an id creates the stub. A later lesson-level page replaces
            // its page, while step pages pass null and leave it unchanged.
            if (!_lessons.TryGetValue(id, out lesson)) _lessons[id] = lesson = new LessonStub(Context, id, webPage);
            else if (webPage != null) lesson.WebPage = webPage;
            return lesson;
        }

        private async Task AttachRelatedPages(Dictionary<string, List<WebPageContentStub>> pages)
        {
            foreach (var path in pages.Keys)
            {
                var webPage = TuneLib.WebPageSeed.Stubs.FirstOrDefault(s => s.ItemId == path);
                // A key with no matching page stub is logged as a warning and skipped, not treated
                // as an error.
                if (webPage == null) ZContexts.Warning(Log, "[LESSON] missing relationship {path}", path);
                else
                    await webPage.SetRelated(Context, pages[path]);
            }
        }

        protected override async Task<List<LessonStub>> GetStubs()
        {
            var lessons = StubLessons().ToList();

            // Example: a step with score slug x and part p adds its lesson's page under
            // sheet-music/x in this pass and under sheet-music/x/p in the next. Each key gets the
            // distinct lesson pages of its steps.
            await AttachRelatedPages(
                lessons.SelectMany(l => l.Steps).Where(s => s.Score != null)
                    .GroupBy(s => "sheet-music/" + s.Score.GetFullSlug())
                    .ToDictionary(g => g.Key, g => g.Select(s => s.Lesson.WebPage).Distinct().ToList())
            );
            await AttachRelatedPages(
                lessons.SelectMany(l => l.Steps).Where(s => s.Score != null && s.ScorePart != null)
                    .GroupBy(s => "sheet-music/" + s.Score.GetFullSlug() + "/" + s.ScorePart.Id)
                    .ToDictionary(g => g.Key, g => g.Select(s => s.Lesson.WebPage).Distinct().ToList())
            );
            await AttachRelatedPages(
                lessons.SelectMany(l => l.Steps).Where(s => s.Score != null && s.ScorePart != null && s.ScoreSegment != null)
                    .GroupBy(s => "sheet-music/" + s.Score.GetFullSlug() + "/" + s.ScorePart.Id + "/" + s.ScoreSegment.Id)
                    .ToDictionary(g => g.Key, g => g.Select(s => s.Lesson.WebPage).Distinct().ToList())
            );
            
            return lessons;
        }
    }
}
