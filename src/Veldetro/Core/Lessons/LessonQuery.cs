/*
 * Loads lessons for the API, returning only those whose web page content has a publish time that
 * is set and already past in UTC, with that content fetched alongside. Each query runs inside the
 * base class's Result wrapper under its own name; the single-lesson query also passes the id.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Lessons
{
    public class LessonQuery : ZQueryBase
    {
        public IZResult<Lesson> GetLesson(string id)
        {
            return Result<Lesson>("GetLesson", set => {
                var query = DataModelLoader.QueryForId<Lesson>(Context, id).Fetch(l => l.WebPageContent);
                // A lesson that exists but is unpublished, or scheduled for later, drops out here,
                // so the required load sees it the same as a missing id.
                var published = DataModelLoader.Filter<Lesson>(query, l => l.WebPageContent.PublishedAt != null && l.WebPageContent.PublishedAt < DateTime.UtcNow);
                return DataModelLoader.LoadRequiredDataModelAsync<Lesson>(published);
            }, id);
        }

        public IZResult<List<Lesson>> GetLessons()
        {
            return Result<List<Lesson>>("GetLessons", set => {
                var query = ZContexts.QueryFor<Lesson>(Context).Fetch(l => l.WebPageContent);
                var published = DataModelLoader.Filter<Lesson>(query, l => l.WebPageContent.PublishedAt != null && l.WebPageContent.PublishedAt < DateTime.UtcNow);
                return DataModelLoader.LoadDataModelsAsync<Lesson>(published);
            });
        }

        public LessonQuery(IZContext context) : base(context)
        {
        }
    }
}
