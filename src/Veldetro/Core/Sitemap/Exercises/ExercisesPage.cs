/*
 * Declares the Exercises site page, passing the Exercises category and the text "Exercises".
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Exercises
{
    public class ExercisesPage : TuneSitePage
    {
        public ExercisesPage(IZContext context) : base(context, TuneSiteCategory.Exercises, "Exercises")
        {
        }
    }
}
