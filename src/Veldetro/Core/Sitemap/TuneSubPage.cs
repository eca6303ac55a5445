/*
 * Base for nested pages below a top-level site page. Each knows its site page, its parent and its
 * ancestors' path components, derives paths, deep links and sitemap entries from them, and takes
 * title, preview and other metadata from its parent sub page or else the site page. Children
 * attach through the constructor's parent argument or through AddSubPage.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Navigation;
using IZ.Core.Utils;

namespace Veldetro.Core.Sitemap
{
    public abstract class TuneSubPage : LogicBase, ISitePage
    {
        public TuneSitePage SitePage { get;}
        protected TuneSubPage ParentSubPage { get; set; }
        public List<string> SubPageParentPaths { get; protected set; } = new List<string>();
        /// <summary>
        /// The suffix is removed wherever it occurs in the type name before slugifying, so
        /// BrowseLessonsPage with suffix LessonsPage becomes Browse first.
        /// </summary>
        public virtual string PathComponent => GetType().Name.Replace(SubPageSuffix, "").Slugify();
        public virtual bool IncludeInSiteMap => true;
        /// <summary>
        /// Union drops duplicates, so a component equal to an ancestor's appears only once in the
        /// path.
        /// </summary>
        protected List<string> SubPagePathComponents => SubPageParentPaths.Union(new string[] {PathComponent}).ToList();
        protected string SubPagePathComponent => string.Join<string>('/', SubPagePathComponents);
        protected virtual ISiteContent CurrentPageContent => (ISitePage) ParentSubPage ?? SitePage;
        public virtual List<string> Keywords { get; } = new List<string>();
        
        /// <summary>
        /// CurrentPageContent falls back to the site page, which the constructor requires, so the
        /// type-name title is used only when that content's title is null.
        /// </summary>
        public virtual string Title => CurrentPageContent?.Title ?? PathComponent.ToTitleWords();
        /// <summary>
        /// With a site page path of lessons and components L1 and S1, the path is lessons/L1/S1.
        /// </summary>
        public virtual string Path => $"{SitePage.Path}/{SubPagePathComponent}";
        public virtual string CanonicalPath => $"{SitePage.CanonicalPath}/{SubPagePathComponent}";
        public virtual string Preview => CurrentPageContent?.Preview;
        public string GetSeoTitle() => CurrentPageContent?.GetSeoTitle() ?? Title;
        public virtual ISitemapImage SitemapImage => CurrentPageContent?.SitemapImage;
        public virtual System.DateTime? LastModified => CurrentPageContent?.LastModified;
        public virtual EmbeddingBehaviour EmbedBehaviour => EmbeddingBehaviour.PreferNative;

        public DeepLink GetDeepLink(params string[] paths) => GetTuneDeepLink(paths);

        protected List<TuneSubPage> SubPages { get; } = new List<TuneSubPage>();
        /// <summary>
        /// By default the suffix is "SubPage" when the type name ends with it, otherwise "Page"; subclasses
        /// override this with a fixed suffix.
        /// </summary>
        protected virtual string SubPageSuffix => GetType().Name.EndsWith(@"SubPage") ? @"SubPage" : @"Page";

        protected TuneSubPage(TuneSitePage sitePage, TuneSubPage parent = null) : base(sitePage.Context)
        {
            SitePage = sitePage;
            
            if (parent != null)
            {
                // The parent's components are copied as they are now; later changes to the
                // parent's position do not reach this page.
                SubPageParentPaths = parent.SubPagePathComponents;
                ParentSubPage = parent;
                parent.SubPages.Add(this);
            }
        }

        /// <summary>
        /// Returns default when components are empty, unmatched, or the match is not a T (logged as
        /// a warning); otherwise recursion keeps the deepest match, returning the matched page
        /// itself when the rest resolves to nothing.
        /// </summary>
        public T GetSubPage<T>(params string[] components) where T : TuneSubPage
        {
            if (!components.Any())
            {
                return default(T);
            }

            var next = SubPages.FirstOrDefault(x => x.PathComponent == components[0]);

            if (next == null)
            {
                return default(T);
            }

            var cast = next as T;

            if (cast == null)
            {
                ZContexts.Warning(Log, "[PAGE] {type} cannot be cast to {rt}", next.GetType().Name, typeof(T).Name);
                return default(T);
            }
            
            var deeper = cast.GetSubPage<T>(components.Skip(1).ToArray());

            if (deeper == null)
            {
                deeper = cast;
            }

            return deeper;
        }

        public override string ToString()
        {
            return $"<{GetType().Name} {Path} ({SubPageSuffix} -- {ParentSubPage?.GetType().Name}) />";
        }

        protected void AddSubPage(params TuneSubPage[] subPages)
        {
            foreach (var page in subPages)
            {
                SubPages.Add(page);
                page.SubPageParentPaths = SubPagePathComponents;
                page.ParentSubPage = this;
            }
        }

        public List<ISitePage> GetAllSubPages()
        {
            return SubPages.SelectMany(
                s => new List<ISitePage> {s}.Union(s.GetAllSubPages())
            ).ToList();
        }

        public TuneDeepLink GetTuneDeepLink(params string[] paths)
        {
            // Union also drops any extra part equal to an existing component.
            return SitePage.GetTuneDeepLink(
                SubPagePathComponents.Union(paths).ToArray()
            );
        }

        public virtual Task<List<ISitemapPage>> GetSitemapPages(IZContext context)
        {
            var ret = new List<ISitemapPage>();
            
            if (IncludeInSiteMap)
            {
                ret.Add(this);
            }
            
            // Descendants are filtered one by one, so a child excluded from the sitemap does not
            // hide its own children.
            ret.AddRange(
                GetAllSubPages().Where(p => p.IncludeInSiteMap)
            );

            return Task.FromResult(ret);
        }
    }
}
