/*
 * Declares the Create Music site page under the CreateMusic category, with the text "Create
 * Music".
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.CreateMusic
{
    public class CreateMusicPage : TuneSitePage
    {
        public CreateMusicPage(IZContext context) : base(context, TuneSiteCategory.CreateMusic, "Create Music")
        {
        }
    }
}
