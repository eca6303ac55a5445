/*
 * Top-level Jam Session page whose route appends the :verb and :code parameters after the category
 * segment.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Jams
{
    public class JamPage : TuneSitePage
    {
        public JamPage(IZContext context) 
            : base(context, TuneSiteCategory.Jam, "Jam Session", new string[] { ":verb", ":code" })
        {
        }
    }
}
