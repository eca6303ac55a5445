using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Synths;
using Veldetro.Core.WebPages.Seed;

namespace Lib
{
    /// <summary>
    /// The seed library: the app's seeds in the order they fill the store (lessons are built from
    /// the web pages and may point at exercise scores, so those come first; synthesizers stand alone).
    /// </summary>
    public static class TuneLib
    {
        private static readonly List<DataSeed> Seeds = new() { new WebPageSeed(), new ScalesSeed(), new LessonsSeed(), new SynthSeed() };

        public static T Find<T>() where T : class => Seeds.OfType<T>().First();

        public static async Task SeedAll(IZContext context)
        {
            foreach (var seed in Seeds) await seed.Seed(context);
        }
    }
}
