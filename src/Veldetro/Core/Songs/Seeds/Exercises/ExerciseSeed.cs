using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;

namespace Veldetro.Core.Songs.Seeds.Exercises
{
    /// <summary>
    /// A seed of exercise songs made in code. Its scores are public, filed under the "exercises"
    /// artist, and once seeded are listed in <see cref="TuneLib.ExercisesSeed.AllScores"/> for
    /// lessons to point at.
    /// </summary>
    public abstract class ExerciseSeed : DataSeed<Song, SongStub>
    {
        public const string ArtistSlug = "exercises";

        private readonly Dictionary<string, ScoreStub> _scores = new();

        protected SongClassification Classification => SongClassification.Exercise;

        protected abstract List<SongStub> CreateSongStubs();

        protected override Task<List<SongStub>> GetStubs() => Task.FromResult(CreateSongStubs());

        /// <summary>The score made earlier under this title, else the one the factory makes from the title and subtitle.</summary>
        protected ScoreStub GetOrCreateScore(string title, string subtitle, Func<string, string, ScoreStub> create) =>
            _scores.TryGetValue(title, out var score) ? score : _scores[title] = create(title, subtitle);

        protected ScoreStub CreateScore(string title, KeySignature key, ScorePartStub[] parts) =>
            new(title, key, parts) { ArtistSlug = ArtistSlug };

        public override async Task Seed(IZContext context)
        {
            await base.Seed(context);
            var ids = Stubs.Select(s => s.ItemId).ToList();
            var scores = context.QueryFor<Song>(s => ids.Contains(s.Id)).ToList().SelectMany(s => s.Scores);
            TuneLib.ExercisesSeed.AllScores.AddRange(scores.Where(s => !TuneLib.ExercisesSeed.AllScores.Contains(s)).ToList());
            // The server finds a score and its parts by id when a player starts one.
            foreach (var score in TuneLib.ExercisesSeed.AllScores)
            {
                context.App.Data.Save(score, IZ.Core.Data.DataState.Created);
                foreach (var part in score.Parts) context.App.Data.Save(part, IZ.Core.Data.DataState.Created);
            }
        }
    }
}
