using System;
using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    public static class WebPageQueries
    {
        /// <summary>
        /// Fetches what a page is shown with: its sections.
        /// </summary>
        public static IZQueryable<WebPageContent> FetchDefaultWebPageContent(this IZQueryable<WebPageContent> query) =>
            query.Fetch(wp => wp.Sections);

        /// <summary>
        /// Pages with a publish time before now (UTC), as lessons are filtered.
        /// </summary>
        public static IZQueryable<WebPageContent> FilterIsPublished(this IZQueryable<WebPageContent> query) =>
            query.Filter(wp => wp.PublishedAt != null && wp.PublishedAt < DateTime.UtcNow);
    }
}
