/*
 * Builds a seed Score from values given in code. The constructor fixes the title, key and parts.
 * WithSubtitle sets the subtitle and movement on the same instance and returns it, so it chains
 * after construction and must run before CreateStub reads the fields. CreateStub copies the fields
 * onto a new Score, then lets each part stub add itself and passes it the stub's key.
 */
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using IZ.Core.Utils;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    /// <summary>A score made by the app, public: its title (whose kebab form is its id and slug), key and parts.</summary>
    public class ScoreStub : DataStub<Score>
    {
        private readonly string _title;
        private readonly KeySignature _key;
        private readonly ScorePartStub[] _parts;
        private string _subtitle;
        private ushort _movement;

        public override string ItemId => _title.ToKebabCase(true);

        public string ArtistSlug { get; init; }

        public ScoreStub(string title, KeySignature key, params ScorePartStub[] parts)
        {
            _title = title;
            _key = key;
            _parts = parts;
        }

        public ScoreStub WithSubtitle(string subtitle, ushort movement)
        {
            _subtitle = subtitle;
            _movement = movement;
            return this;
        }

        protected override Score CreateStub(IZContext context)
        {
            var score = new Score
            {
                Context = context, Id = ItemId, Slug = ItemId, Title = _title, Subtitle = _subtitle, Movement = _movement,
                ArtistSlug = ArtistSlug, License = License.Public
            };
            // Parts are added in the order they were passed to the constructor.
            foreach (var part in _parts) part.AddToScore(score, _key);
            return score;
        }
    }
}
