/*
 * Builds the web page seed by scanning directories under the asset store's "web_pages" folder.
 * Each subdirectory becomes a page whose parent is the page of the directory enclosing it. Pages
 * are created depth-first, a parent before its children, with siblings in ordinal order, and each
 * page saves its files as it is loaded. IsLinkSupported checks markdown link targets against a
 * fixed list, the "exercises/" prefix, or published pages among the loaded stubs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.IO;
using IZ.Core.Revisions;

namespace Veldetro.Core.WebPages.Seed
{
    public class WebPageSeed : DataSeed<WebPageContent, WebPageContentStub>
    {
        private static List<string> _allowedLinks = new List<string>() { "exercises", "jam", "install", "contact" };
        /// <summary>
        /// Leading slashes are trimmed, so "/jam" matches "jam". Any other path must equal a stub's
        /// ItemId and have PublishedAt set; otherwise a warning is logged and false is returned.
        /// </summary>
        public bool IsLinkSupported(string path)
        {
            path = path.TrimStart('/');
            if (_allowedLinks.Contains(path)
                || path.StartsWith("exercises/"))
                return true;
            
            var page = Stubs.FirstOrDefault(s => s.ItemId == path);
            if (page == null)
            {
                ZContexts.Warning(Context.Log, "[MD] {path} does not exist", path);
                return false;
            }

            if (page.PublishedAt == null)
            {
                ZContexts.Warning(Context.Log, "[MD] {path} exists, but is not published", path);
                return false;
            }

            return true;
        }

        public static string GetWebPageAssetDirForContext(IZContext context)
            => Path.Combine(context.App.Storage.Assets.AssetDirectory, "web_pages");

        protected override IZQueryable<WebPageContent> FetchQuery()
            => base.FetchQuery()
                .Fetch(wpc => wpc.Sections)
                .ThenFetch(s => s.Actions);

        protected override async Task<List<WebPageContentStub>> GetStubs()
        {
            // Must be set before scanning, because every path in the scan is built from it.
            _rootDir = GetWebPageAssetDirForContext(Context);
            return await ScanMarkdownDir(Context);
        }

        private string _rootDir = "";

        /// <summary>
        /// The root call has no paths, so the root directory itself yields no page. A tree holding
        /// "about/team" yields the stub for "about" with no parent, then "team" under it.
        /// </summary>
        private async Task<List<WebPageContentStub>> ScanMarkdownDir(IZContext context, WebPageContentStub? parent = null, params string[] paths)
        {
            var relPath = string.Join(Path.DirectorySeparatorChar, paths);
            var path = Path.Join(_rootDir, relPath);
            
            // Ordinal sorting gives the same page order on every file system and culture.
            var dirs = Directory.GetDirectories(path).OrderBy(d => d, StringComparer.Ordinal);
            var ret = new List<WebPageContentStub>();
            if (paths.Any())
            {
                var page = LoadPage(context, parent, paths);
                parent = page;
                ret.Add(page);
            }
            
            foreach (var dir in dirs)
            {
                // Strips the parent path and separator, leaving just the child directory's name.
                var localDir = dir.Substring(path.Length).TrimStart(Path.DirectorySeparatorChar);
                ret.AddRange(await ScanMarkdownDir(context, parent, paths.Concat(new []{ localDir}).ToArray()));
            }

            return ret;
        }

        /// <summary>
        /// The stub saves its page files straight away, so disk writes happen during the scan.
        /// </summary>
        private WebPageContentStub LoadPage(IZContext context, WebPageContentStub? parent, params string[] paths)
        {
            var dir = string.Join(Path.DirectorySeparatorChar, paths);
            var stub = new WebPageContentStub(Context, dir, parent);
            stub.SavePage(context);
            return stub;
        }
    }
}
