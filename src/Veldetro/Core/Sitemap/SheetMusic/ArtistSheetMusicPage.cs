/*
 * Sheet music page for one artist, addressed by an explicit path or the artist's Id, that creates
 * a play page per score slug on demand and keeps it for later lookups.
 */
using System.Linq;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.SongCredits;

namespace Veldetro.Core.Sitemap.SheetMusic
{
    public class ArtistSheetMusicPage : SheetMusicSubPage<IIAmArtist>
    {
        private string _path;
        public override string PathComponent => _path;
        
        public PlaySheetMusicPage EnsurePlayPage(string slug)
        {
            // A child that matches the slug but is not a play page casts to null, so a new play
            // page is added.
            var ret = SubPages.FirstOrDefault(p => p.PathComponent == slug) as PlaySheetMusicPage;
            if (ret == null)
            {
                AddSubPage(ret = new PlaySheetMusicPage(this, slug));
            }

            return ret;
        }
        
        public ArtistSheetMusicPage(SheetMusicPage page, string path, IIAmArtist data) : base(page, data)
        {
            _path = path;
        }
        
        public ArtistSheetMusicPage(SheetMusicPage page, IIAmArtist data) : base(page, data)
        {
            _path = data.Id;
        }
    }
}
