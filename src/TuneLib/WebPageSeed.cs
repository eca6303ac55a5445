using System.Collections.Generic;
using Veldetro.Core.WebPages.Seed;

namespace TuneLib
{
    /// <summary>
    /// The app's web page seed, as registered in the seed library.
    /// </summary>
    public static class WebPageSeed
    {
        public static Veldetro.Core.WebPages.Seed.WebPageSeed Seed => Lib.TuneLib.Find<Veldetro.Core.WebPages.Seed.WebPageSeed>();

        /// <summary>The pages found by the last seeding.</summary>
        public static List<WebPageContentStub> Stubs => Seed.Stubs;
    }
}
