/*
 * Sheet music page for one score under an artist page, addressed by the score's slug, or by a bare
 * slug with no score data when created on demand.
 */
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Sitemap.SheetMusic
{
    public class PlaySheetMusicPage : SheetMusicSubPage<Score>
    {
        private string _path;
        public ArtistSheetMusicPage ArtistPage { get; private set; }
        public override string PathComponent => _path;
        
        public PlaySheetMusicPage(ArtistSheetMusicPage subPage, Score score) : base(subPage, score)
        {
            ArtistPage = subPage;
            // A null slug becomes an empty path component.
            _path = score.Slug ?? "";
        }

        public PlaySheetMusicPage(ArtistSheetMusicPage subPage, string scoreSlug) : base(subPage, null)
        {
            ArtistPage = subPage;
            _path = scoreSlug;
        }
    }
}
