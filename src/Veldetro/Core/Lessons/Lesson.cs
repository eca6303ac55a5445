using System.Collections.Generic;
using IZ.Core.Data;
using Veldetro.Core.Files;
using Veldetro.Core.WebPages;
using ZCore.Data;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    /// A lesson: its page, shown while it is published, and its steps in order.
    /// </summary>
    public class Lesson : ModelId, ICardItem
    {
        public string Title { get; set; }
        public string WebPageContentId { get; set; }
        public WebPageContent WebPageContent { get; set; }
        public List<LessonStep> Steps { get; set; } = new();
        public DataFile CoverImageFile { get; set; }
        public string ImagePath => CoverImageFile?.PublicPath;
        /// <summary>The card's text: the first section of the lesson's page.</summary>
        public string About => WebPageContent?.Sections.OrderBy(s => s.Order).FirstOrDefault()?.Body ?? "";
    }
}
