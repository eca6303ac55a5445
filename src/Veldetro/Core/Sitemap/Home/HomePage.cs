/*
 * Declares the Home site page under the Home category.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Home
{
    public class HomePage : TuneSitePage
    {
        public HomePage(IZContext context) : base(context, TuneSiteCategory.Home, "Home")
        {
        }
    }
}
