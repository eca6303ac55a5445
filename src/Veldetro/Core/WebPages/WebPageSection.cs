/*
 * Stored markdown section of a page. PageId links it to its WebPageContent, Order places it among
 * its siblings, and its Actions are the WebPageAction rows whose SectionId points here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using Veldetro.Core.Files;
using Veldetro.Flags;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One markdown section of a page, with id "{pageId}#{slug}".
    /// </summary>
    public class WebPageSection : ModelId
    {
        public string PageId { get; set; }
        public string Heading { get; set; }
        public string Slug { get; set; }
        public string Body { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// Bits from WebPageSectionFlags; with Video set, the slug starts with "watch-".
        /// </summary>
        public WebPageSectionFlags Flags { get; set; }
        public DataFile PreviewImageFile { get; set; }

        [ForeignKey(nameof(WebPageAction.SectionId))]
        public List<WebPageAction> Actions { get; set; } = new();
    }
}
