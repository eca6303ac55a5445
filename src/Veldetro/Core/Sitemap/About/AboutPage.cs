/*
 * Declares the About site page, passing the About category and the text "About" to the base.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.About
{
    public class AboutPage : TuneSitePage
    {
        public AboutPage(IZContext context) : base(context, TuneSiteCategory.About, "About")
        {
        }
    }
}
