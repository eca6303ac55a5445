/*
 * Declares the admin site page, which needs the Admin role.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Admin
{
    public class AdminPage : TuneSitePage
    {
        public AdminPage(IZContext context) : base(context, TuneSiteCategory.Admin, "Admin")
        {
        }

        /// <summary>
        /// This page overrides the minimum role and raises it to Admin.
        /// </summary>
        public override ZUserRole MinimumRoleRequired => ZUserRole.Admin;
    }
}
