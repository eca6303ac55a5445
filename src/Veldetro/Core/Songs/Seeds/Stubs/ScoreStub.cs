using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using IZ.Core.Utils;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    /// <summary>A score made by the app: its title (whose kebab form is its id and slug), key and parts.</summary>
    public class ScoreStub : DataStub<Score>
    {
        public override string ItemId => Slug;

        public string Title { get; }
        public string Slug { get; }
        public string Subtitle { get; private set; }
        public ushort Movement { get; private set; }
        public string ArtistSlug { get; set; }
        public License License { get; set; } = License.Public;
        public KeySignature KeySignature { get; }
        public ScorePartStub[] Parts { get; }

        public ScoreStub(string title, KeySignature key, params ScorePartStub[] parts)
        {
            Title = title;
            Slug = title.ToKebabCase(true);
            KeySignature = key;
            Parts = parts;
        }

        public ScoreStub WithSubtitle(string subtitle, ushort movement)
        {
            Subtitle = subtitle;
            Movement = movement;
            return this;
        }

        protected override Score CreateStub(IZContext context)
        {
            var score = new Score
            {
                Context = context, Id = ItemId, Title = Title, Subtitle = Subtitle, Movement = Movement,
                Slug = Slug, ArtistSlug = ArtistSlug, License = License
            };
            foreach (var part in Parts) part.AddToScore(score, KeySignature);
            return score;
        }
    }
}
