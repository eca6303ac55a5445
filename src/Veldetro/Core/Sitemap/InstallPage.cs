/*
 * Registers the Install category as a top-level site page titled Install, with no route
 * parameters.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap
{
    public class InstallPage : TuneSitePage
    {
        public InstallPage(IZContext context) : base(context, TuneSiteCategory.Install, "Install")
        {
        }
    }
}
