using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Navigation;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A page of the site, stored with its id as its path (e.g. "lessons/first-notes"); only a page
    /// with a publish time is shown.
    /// </summary>
    public class WebPageContent : ModelId, ISitemapPage
    {
        public string Title { get; set; }
        public DateTime? PublishedAt { get; set; }

        /// <summary>When set, the page only sends the reader on to this path.</summary>
        public string RedirectToPath { get; set; }

        [ForeignKey(nameof(WebPageSection.PageId))]
        public List<WebPageSection> Sections { get; set; } = new();

        public string CanonicalPath => Id;
        public DateTime? LastModified => PublishedAt;
        public ISitemapImage SitemapImage => null;
    }
}
