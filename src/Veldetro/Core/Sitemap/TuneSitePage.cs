/*
 * Top-level site page tied to a site category, building its route from the kebab-cased category
 * plus optional parameters and producing deep links rooted at that category.
 */
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using IZ.Core.Utils;

// ReSharper disable once CheckNamespace
namespace Veldetro.Core.Sitemap
{
    public class TuneSitePage : SitePage
    {
        public TuneSiteCategory Category { get; }

        public TuneDeepLink GetTuneDeepLink(params string[] path)
        {
            return TuneDeepLink.FromCategory(Context, Category, path);
        }

        public override DeepLink GetDeepLink(params string[] paths)
        {
            return GetTuneDeepLink(paths);
        }
        
        /// <summary>
        /// With category Jam and pageParams :verb and :code, the route is the kebab-cased category
        /// followed by /:verb/:code; null or empty pageParams add nothing.
        /// </summary>
        protected TuneSitePage(
            IZContext context,
            TuneSiteCategory category,
            string title,
            string[] pageParams = null,
            string desc = null, 
            string author = null, 
            params string[] keywords
        ) : base(context, $"{category.ToKebabCase(true)}{(pageParams != null && pageParams.Any() ? @"/" + string.Join("/", pageParams) : "")}", title, desc, author, keywords)
        {
            Category = category;
        }

        public virtual TuneSubPage GetSubPage(System.Type subPageType) => null;

        /// <summary>
        /// The name is title-cased before a case-insensitive enum parse; on failure it returns
        /// false and res holds the default value.
        /// </summary>
        public static bool ParseCategory<T>(string name, out T res) where T : struct
        {
            name = name.ToTitleCase();
            return System.Enum.TryParse(name, true, out res);
        }
    }
}
