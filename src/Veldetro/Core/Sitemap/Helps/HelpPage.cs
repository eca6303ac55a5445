/*
 * Declares the Help site page under the Help category.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Helps
{
    public class HelpPage : TuneSitePage
    {
        public HelpPage(IZContext context) : base(context, TuneSiteCategory.Help, "Help")
        {
        }
    }
}
