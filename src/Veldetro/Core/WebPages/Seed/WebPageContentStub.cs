using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using IZ.Core.Json;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// Seed stub for one page: a folder under web_pages whose relative path is the page id. The
    /// folder holds "_page.json" (title, publish time, redirect) and one "NNNN-slug.md" file per
    /// section, in order.
    /// </summary>
    public class WebPageContentStub : DataStubId<WebPageContent>
    {
        private const string MetaFile = "_page.json";

        public WebPageContentStub? Parent { get; }
        public string Title { get; set; }
        public DateTime? PublishedAt { get; set; }
        public string? RedirectToPath { get; set; }
        public List<WebPageSectionStub> Sections { get; } = new();

        /// <summary>Pages that point here, such as the lessons that use a piece of sheet music.</summary>
        public List<WebPageContentStub> Related { get; private set; } = new();

        public WebPageContentStub(IZContext context, string id, WebPageContentStub? parent) : base(id)
        {
            Parent = parent;
            // Until the meta file names one, the title is the folder name in words: "first-notes"
            // gives "First Notes".
            Title = string.Join(" ", Path.GetFileName(id).Split('-', '_').Where(w => w.Length > 0)
                .Select(w => char.ToUpperInvariant(w[0]) + w.Substring(1)));
        }

        public string GetWebPageAssetDir(IZContext context) =>
            Path.Combine(WebPageSeed.GetWebPageAssetDirForContext(context), ItemId);

        /// <summary>
        /// Reads the page from its folder. A missing meta file is written from the stub (the page is
        /// then unpublished), like a section file missing on disk.
        /// </summary>
        public WebPageContentStub SavePage(IZContext context)
        {
            var dir = GetWebPageAssetDir(context);
            Directory.CreateDirectory(dir);
            var metaFp = Path.Combine(dir, MetaFile);
            if (File.Exists(metaFp))
            {
                var meta = ZJson.DeserializeObject<PageMeta>(File.ReadAllText(metaFp));
                Title = meta.Title ?? Title;
                PublishedAt = meta.PublishedAt;
                RedirectToPath = meta.RedirectToPath;
            }
            else
            {
                File.WriteAllText(metaFp, ZJson.SerializeObject(new PageMeta(Title, PublishedAt, RedirectToPath), new ZJsonSerializationOpts { PrettyPrint = true }));
            }

            Sections.Clear();
            foreach (var fp in Directory.GetFiles(dir, "*.md").OrderBy(f => f, StringComparer.Ordinal))
            {
                // "0002-intro.md" is the section "intro" at order 2.
                var name = Path.GetFileNameWithoutExtension(fp);
                var dash = name.IndexOf('-');
                if (dash < 0 || !int.TryParse(name.Substring(0, dash), out var order)) continue;
                var section = new WebPageSectionStub(ItemId, name.Substring(dash + 1), null) { Order = order, WebPage = this };
                section.SaveSection(context);
                section.Heading = section.Body?.Split('\n').FirstOrDefault(l => l.StartsWith("#"))?.TrimStart('#').Trim() ?? Title;
                Sections.Add(section);
            }

            return this;
        }

        public Task SetRelated(IZContext context, List<WebPageContentStub> pages)
        {
            Related = pages;
            return Task.CompletedTask;
        }

        protected override async Task UpdateDataModel(IZContext context, WebPageContent dbData, bool isInsert)
        {
            dbData.Title = Title;
            dbData.PublishedAt = PublishedAt;
            dbData.RedirectToPath = RedirectToPath;

            // Links inside the site must lead to a published page or a known route.
            var seed = TuneLib.WebPageSeed.Seed;
            foreach (var link in Sections.SelectMany(s => s.GetMarkdownLinks()).Where(IsSiteLink))
            {
                if (!seed.IsLinkSupported(link.Split('#', '?')[0]))
                    ZContexts.Warning(context.Log, "[MD] {page} links to unsupported {link}", ItemId, link);
            }

            var sections = new List<WebPageSection>();
            foreach (var section in Sections)
                sections.Add(await section.Upsert(context, dbData.Sections.FirstOrDefault(s => s.Id == section.ItemId)));
            dbData.Sections = sections;
        }

        /// <summary>A link with no scheme ("https:", "mailto:") that is not only an anchor.</summary>
        private static bool IsSiteLink(string link) =>
            !link.StartsWith("#") && !link.Split('/')[0].Contains(':');

        private record PageMeta(string? Title, DateTime? PublishedAt, string? RedirectToPath);
    }
}
