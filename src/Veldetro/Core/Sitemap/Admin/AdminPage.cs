using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Admin
{
    public class AdminPage : TuneSitePage
    {
        public AdminPage(IZContext context) : base(context, TuneSiteCategory.Admin, "Admin")
        {
        }
    }
}
