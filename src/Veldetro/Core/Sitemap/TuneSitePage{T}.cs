/*
 * Top-level page owning a typed list of sub pages, resolving path components through that list and
 * registering each added child's path component with the base page.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using IZ.Core.Utils;

// ReSharper disable once CheckNamespace
namespace Veldetro.Core.Sitemap
{
    public class TuneSitePage<T> : TuneSitePage where T : TuneSubPage
    {
        public List<T> SubPages { get; protected set; } = new List<T>();

        /// <summary>
        /// Matches the first component among direct children, then descends with the rest; if
        /// deeper levels find nothing the deepest matched page is kept, so [a, b, zz] with a/b
        /// present returns b. An unmatched first component is logged and gives null.
        /// </summary>
        public T GetSubPage(params string[] components)
        {
            if (!components.Any())
            {
                return null;
            }
            
            var next = SubPages.FirstOrDefault(x => x.PathComponent == components[0]);

            if (next == null)
            {
                ZContexts.Information(
                    Log,
                    "[PAGE] {type} has no page for {path} (subs: {pages})",
                    GetType().Name, components, SubPages.Select(x => x.PathComponent)
                );
            }
            else
            {
                var deeper = next.GetSubPage<T>(components.Skip(1).ToArray());
                
                if (deeper != null)
                {
                    next = deeper;
                }
            }

            return next;
        }

        public override ISitePage GetContent(params string[] components) => GetSubPage(components);
        public override List<ISitePage> SubContent => SubPages.Cast<ISitePage>().ToList();

        /// <summary>
        /// Returns the first child of type TP or a subclass, and throws NullReferenceException
        /// naming TP when there is none.
        /// </summary>
        public TP GetSubPage<TP>() where TP : TuneSubPage
        {
            var found = SubPages.OfType<TP>().FirstOrDefault();
            if (found == null)
            {
                throw new System.NullReferenceException(typeof(TP).Name);
            }

            return found;
        }
        
        /// <summary>
        /// Unlike the generic overload, this matches the exact runtime type only, not subclasses.
        /// </summary>
        public override TuneSubPage GetSubPage(System.Type subPageType)
        {
            return SubPages.FirstOrDefault(sp => sp.GetType() == subPageType);
        }
        
        protected TuneSitePage(
            IZContext context,
            TuneSiteCategory category,
            string title,
            string[] pageParams = null,
            string desc = null,
            string author = null,
            params string[] keywords
        ) : base(context, category, title, pageParams, desc, author, keywords)
        {
        }
        
        protected void AddSubPage(params T[] subPages)
        {
            foreach (var page in subPages)
            {
                SubPages.Add(page);
                // The path component is read once here, so a later change to it is not registered
                // again.
                WithSubPaths(page.PathComponent);
            }
        }
    }
}
