/*
 * Registers the Contact category as a top-level site page titled Contact, with no route
 * parameters.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap
{
    public class ContactPage : TuneSitePage
    {
        public ContactPage(IZContext context) : base(context, TuneSiteCategory.Contact, "Contact")
        {
        }
    }
}
