/*
 * Top-level sheet music page that resolves artist and slug path components into artist and play
 * pages, creating them on demand; it starts with one artist page for the music theory artist.
 */
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.SongCredits;

namespace Veldetro.Core.Sitemap.SheetMusic
{
    public class SheetMusicPage : TuneSitePage<SheetMusicSubPage>
    {
        /// <summary>
        /// Empty input gives null, one component gives the artist page, and more give the play page
        /// for the second; any later components are ignored.
        /// </summary>
        public SheetMusicSubPage LoadSubPage(params string[] subComponents)
        {
            if (!subComponents.Any())
            {
                return null;
            }

            var artistPage = EnsureArtistPage(subComponents[0]);
            if (subComponents.Length < 2)
            {
                return artistPage;
            }

            return artistPage.EnsurePlayPage(subComponents[1]);
        }

        public ArtistSheetMusicPage EnsureArtistPage(string artistId)
        {
            var ret = SubPages.FirstOrDefault(
                p => p.PathComponent == artistId
            ) as ArtistSheetMusicPage;

            if (ret == null)
            {
                // An unknown artist id still gets a page, with null data, but it is not kept in the tree.
                var seed = TuneLib.ArtistSeed.All.FirstOrDefault(a => a.ItemId == artistId);
                // Because an unknown artist page is not added, each call for the same unknown id
                // builds a new instance.
                ret = new ArtistSheetMusicPage(this, artistId, seed?.Data);
                if (seed != null)
                {
                    AddSubPage(ret);
                }
            }

            return ret;
        }
        
        public SheetMusicPage(IZContext context) : base(context, TuneSiteCategory.SheetMusic, "Sheet Music")
        {
            AddSubPage(
                new ArtistSheetMusicPage(this, WellKnownArtist.MusicTheory)
            );
        }
    }
}
