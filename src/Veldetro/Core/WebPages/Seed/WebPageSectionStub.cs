/*
 * Holds the seed data for one section of a web page and keeps it in step with a markdown file on
 * disk and with the database entity. The section's id is the page id joined to the slug by '#'.
 * Every assignment to Body re-parses it with Markdig, so the link list always reflects the current
 * text. SaveSection writes the section's files into the page's asset directory under a four-digit
 * order prefix; if the markdown file already exists, its text replaces Body. UpdateDataModel later
 * copies the fields onto the entity, uploads the preview image and upserts the actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Data.Seeds;
using IZ.Core.Json;
using Markdig;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Veldetro.Core.Files;
using Veldetro.Flags;

namespace Veldetro.Core.WebPages.Seed
{
    public class WebPageSectionStub : DataStubId<WebPageSection>
    {
        public string Heading { get; set; }
        public string Slug { get; set; }
        private string? _body;
        public string? Body
        {
            get => _body;
            // Parses before storing, and treats null as an empty string, so MdBody is set after
            // any assignment, even a null one.
            set
            {
                MdBody = LoadMarkdown(value ?? string.Empty);
                _body = value;
            }
        }
        
        public MarkdownDocument? MdBody { get; private set; }

        public List<string> GetMarkdownLinks()
        {
            return GetMarkdownLinks(MdBody);
        }
        
        /// <summary>
        /// Walks the syntax tree depth-first and collects URLs in document order. Block containers
        /// recurse into their child blocks, and leaf blocks into their inline tree. Inline
        /// containers walk their sibling chain. For a paragraph "[a](x) [b](y)", the walk goes
        /// paragraph, then inline root, then two links, giving ["x","y"]. Markdig also models
        /// images as LinkInline, so image URLs are collected too.
        /// </summary>
        private static List<string> GetMarkdownLinks(MarkdownObject node, params string[] links)
        {
            var ret = links.ToList();
            if (node is LinkInline link && link.Url != null)
            {
                ret.Add(link.Url);
            }
            if (node is ContainerBlock cb)
            {
                foreach (var child in cb)
                {
                    ret.AddRange(GetMarkdownLinks(child));
                }
            }
            else if(node is LeafBlock lb)
            {
                if (lb.Inline != null)
                    ret.AddRange(GetMarkdownLinks(lb.Inline));
            }

            // A LinkInline is itself a ContainerInline, so its label is walked as well as its URL
            // being added.
            if (node is ContainerInline inline)
            {
                for (var child = inline.FirstChild; child != null; child = child.NextSibling)
                {
                    ret.AddRange(GetMarkdownLinks(child));
                }
            }

            return ret;
        }
        
        public int Order { get; set; }
        public DataFileContent? PreviewImage { get; set; }
        public WebPageContentStub? WebPage { get; set; }
        public string PageId { get; set; }
        [OutputIgnore] public WebPageSectionFlags Flags { get; set; }
        /// <summary>
        /// A raw numeric view of Flags that round-trips through a plain cast. NotMapped keeps it
        /// out of the entity mapping.
        /// </summary>
        [NotMapped] public uint FlagVal {
            get => (uint)Flags;
            set => Flags = (WebPageSectionFlags)value;
        }


        private MarkdownPipeline? _mdPipeline = null;

        private MarkdownPipeline MdPipeline => _mdPipeline ??= new MarkdownPipelineBuilder()
            .UsePreciseSourceLocation()
            .Build();
        
        public List<WebPageActionStub> Actions { get; set; } = new List<WebPageActionStub>();

        /// <summary>
        /// The id becomes "pageId#slug"; for example, page "about" with slug "intro" gives
        /// "about#intro".
        /// </summary>
        public WebPageSectionStub(string pageId, string slug, string heading) 
            : base($"{pageId}#{slug}", null)
        {
            Heading = heading;
            PageId = pageId;
            Slug = slug;
            Heading = heading;
        }

        protected override async Task UpdateDataModel(IZContext context, WebPageSection dbData, bool isInsert)
        {
            // The 3000-character limit is checked before any field is copied, so an oversized body
            // leaves the entity untouched.
            if (Body?.Length > 3000)
            {
                throw new FileLoadException($"{GetMarkdownPath(context)}: body too long");
            }

            dbData.Heading = Heading;
            dbData.Body = Body;
            dbData.Slug = Slug;
            dbData.Flags = Flags;
            dbData.Order = Order;
            dbData.PageId = PageId;
            if (PreviewImage != null)
                dbData.PreviewImageFile = await TuneLib.FileSeed.UpdateFile(context, PreviewImage);
            
            // Each action stub is matched to an existing entity action by ItemId and upserted in
            // sequence. The collection is then replaced, so entity actions with no matching stub
            // are no longer in it.
            List<WebPageAction> newActions = new();
            foreach (var action in Actions)
            {
                newActions.Add(await action.Upsert(context, dbData.Actions.FirstOrDefault(s => s.ItemId == action.ItemId)));    
            }
            dbData.Actions = newActions;
        }
        
        public WebPageSectionStub WithPreviewImage(DataFileContent image)
        {
            PreviewImage = image;
            return this;
        }
        
        public WebPageSectionStub WithPdfDownload(DataFileContent pdf)
        {
            return WithAction(WebPageActionType.DownloadSheetMusicPdf, "Free Sheet Music PDF", pdf.MediaPath, pdf.Caption);
        }

        /// <summary>
        /// Actions are deduplicated by URL. A repeat URL updates the title, type and preview in
        /// place. Order is only assigned on the first add, as the current count, so actions are
        /// numbered 0, 1, 2 in insertion order.
        /// </summary>
        public WebPageSectionStub WithAction(WebPageActionType type, string title, string url, string? preview = null)
        {
            var ret = Actions.FirstOrDefault(a => a.Url == url);
            if (ret == null)
            {
                ret = new WebPageActionStub(this, type, title, url, preview);
                ret.Order = Actions.Count;
                Actions.Add(ret);    
            }
            else
            {
                ret.Title = title;
                ret.ActionType = type;
                ret.Preview = preview;
                ret.Section = this;
            }

            return this;
        }
        
        public WebPageSectionStub WithVideoUrl(string url, DataFileContent preview)
        {
            PreviewImage = preview;
            // Only the part before the first '#' is used; "abc#t=30" gives the slug "watch-abc".
            // The id is rebuilt on the next line so it stays "pageId#slug".
            Slug = "watch-" + url.Split("#").First();
            _id = $"{PageId}#{Slug}";
            Flags |= WebPageSectionFlags.Video;
            return this;
        }

        /// <summary>
        /// The order is zero-padded to four digits; Order 3 with slug "intro" gives
        /// "0003-intro.md", so the files sort in section order.
        /// </summary>
        private string GetMarkdownPath(IZContext context) => Path.Combine(WebPage.GetWebPageAssetDir(context), $"{Order:0000}-{Slug}.md");

        private void SaveContents(IZContext context)
        {
            File.WriteAllText(GetMarkdownPath(context), Body ?? "");
        }

        private MarkdownDocument LoadMarkdown(string md)
        {
            var pipeline = new MarkdownPipelineBuilder()
                .UsePreciseSourceLocation()
                .Build();
            return Markdig.Markdown.Parse(md, pipeline);
        }

        /// <summary>
        /// A missing file is created from the current Body. An existing file wins over the
        /// in-memory text and goes through the Body setter, which re-parses it. The same
        /// 3000-character limit applies.
        /// </summary>
        private string EnsureContents(IZContext context)
        {
            if (!File.Exists(GetMarkdownPath(context)))
            {
                SaveContents(context);
            }
            else
            {
                Body = File.ReadAllText(GetMarkdownPath(context));

                if (Body.Length > 3000)
                {
                    throw new FileLoadException($"{GetMarkdownPath(context)} is too long.");
                }
            }

            return Body ?? "";
        }

        public WebPageContentStub SaveSection(IZContext context)
        {
            // Runs first, so Body matches the disk before the other files are written.
            EnsureContents(context);
            var assetDir = WebPage.GetWebPageAssetDir(context);


            if (PreviewImage != null)
            {
                PreviewImage.WriteToMarkdownDir(assetDir, $"{Order:0000}-{Slug}_preview.png");
            }

            var serializedActions = ZJson.SerializeObject(Actions, new ZJsonSerializationOpts() { PrettyPrint = true });
            var jsonFile = Path.Combine(assetDir, $"{Order:0000}-{Slug}_actions.json");
            // The actions file is only written when there are actions. An existing file is not
            // removed when the list is empty.
            if(Actions.Any())
                File.WriteAllText(jsonFile, serializedActions);

            return WebPage;
        }

        /// <summary>
        /// Plain concatenation rather than a digest: any change to these fields, or to an action's
        /// title or URL, changes the string.
        /// </summary>
        public string GetSectionHash()
        {
            return $"{ItemId},{Slug},{Order},{Heading},{Body},{PreviewImage?.Checksum},{Flags}," + 
                   string.Join(",", Actions.Select(a => a.Title + "|" + a.Url));
        }
    }
}
