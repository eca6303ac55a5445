/*
 * Describes a song and creates a Song from it, adding one score per score stub. The score stubs
 * come from a delegate that runs on first access to Scores and is then cached. The song's Id, and
 * so its cover image path, come from the kebab-cased title. The created song takes the highest
 * License of its scores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Utils;
using ZCore.Data;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    public class SongStub : DataStub<Song>, ISong
    {
        public override string ItemId => Id;

        public string Id { get; }
        public string Title { get; internal set; }

        public string ImagePath => "media/songs/" + Id + "/" + Id + "_cover.png";
        
        public string About { get; private set; }

        readonly Func<ScoreStub[]> _scoreLoader;

        List<ScoreStub> _scores;
        /// <summary>
        /// The loader runs only on the first read; later reads, including those in CreateStub,
        /// reuse the same list.
        /// </summary>
        public List<ScoreStub> Scores => _scores ?? (_scores = _scoreLoader.Invoke().ToList());

        public SongClassification Classification { get; }

        public SongStub(SongClassification classification, string title, Func<ScoreStub[]> scoreLoader)
        {
            Id = title.ToKebabCase(true);
            Title = title;

            Classification = classification;

            _scoreLoader = scoreLoader;
        }

        public SongStub WithAbout(string preview)
        {
            // Previews longer than 120 characters are rejected instead of being cut short.
            if (preview.Length > 120)
            {
                throw new SystemException("Song about preview too long '" + preview + "'");
            }

            About = preview;

            return this;
        }

        protected override Song CreateStub(IZContext context)
        {
            var song = new Song
            {
                Context = context,
                Id = Id,
                Title = Title,
                About = About,
                Classification = Classification
            };

            foreach (var scoreStub in Scores)
            {
                var score = scoreStub.Stub(context);

                // The song starts from its default License and rises to the greatest value among
                // its scores, so one score with a higher license lifts the whole song.
                if (score.License > song.License)
                {
                    song.License = score.License;
                }

                song.Scores.Add(score);
            }

            return song;
        }
    }
}
