/*
 * Turns MusicXML into a stored song. UploadScore decodes uploaded bytes, and ProcessSourceId
 * resolves a file under the asset folder. Both parse the MusicXML through the context and hand the
 * resulting ScoreImport to Store, which builds a new Song around the score and saves them.
 * DeleteScore sets DeletedAt on an existing score after an ownership check. The injected context
 * is the only state, used for parsing, storage and logging.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Veldetro.Xml.MusicXml {
    /// <summary>
    /// The server's <see cref="IScoreProcessor"/>: imports a user's MusicXML score through
    /// <see cref="MusicXmlSongs"/> into a new song of theirs in the app's store, and deletes
    /// (marks deleted) scores for their owner.
    /// </summary>
    public class MusicXmlScoreProcessor : IScoreProcessor {
        private readonly IZContext _context;

        public MusicXmlScoreProcessor(IZContext context) {
            _context = context;
        }

        public async Task<SongImport> UploadScore(TuneUser user, IFileUpload file, ScoreUploadArgs opts) {
            // A null upload, null contents or zero bytes are rejected before any decoding or
            // parsing.
            if (file?.Contents == null || file.Contents.Length == 0) throw new ArgumentException("No score file was uploaded");
            var xml = Encoding.UTF8.GetString(file.Contents);
            var import = await _context.ScoreFromMusicXmlString(xml);
            import.Score.MusicXml = xml;
            return Store(user, import, opts);
        }

        /// <summary>The source id names a MusicXML file in the app's asset folder.</summary>
        public async Task<SongImport> ProcessSourceId(TuneUser user, string sourceId) {
            var dir = Path.GetFullPath(_context.App.Storage.Assets.AssetDirectory);
            var fp = Path.GetFullPath(Path.Combine(dir, sourceId));
            // The trailing separator makes the prefix test match whole folder names. With an
            // assets folder of /srv/assets, the id ../assets2/x.xml resolves to
            // /srv/assets2/x.xml, which would pass a bare prefix test but is rejected here.
            if (!fp.StartsWith(dir + Path.DirectorySeparatorChar)) throw new ArgumentException($"No score source '{sourceId}'");
            // Passing null options means asset imports always get License.Private.
            return Store(user, await _context.ScoreFromMusicXmlFile(fp), null);
        }

        /// <summary>Only the owner, or an admin, may delete a score.</summary>
        public async Task<Score> DeleteScore(TuneUser user, string scoreId) {
            var score = await _context.LoadRequiredModelId<Score>(scoreId);
            if (score.UserId != user.Id && user.Role < ZUserRole.Admin) throw new UnauthorizedAccessException($"Score {scoreId} belongs to another user");
            // The record stays in the store; only its DeletedAt is set and saved as an update.
            score.DeletedAt = ZEnv.Now;
            return _context.Data.Save(score, DataState.Updated);
        }

        /// <summary>
        /// Song and score get the same user id and licence and point at each other. Score, each
        /// part and then the song are saved as new records. A score with no slug and no title keeps
        /// a null slug.
        /// </summary>
        private SongImport Store(TuneUser user, ScoreImport import, ScoreUploadArgs opts) {
            var score = import.Score;
            var song = _context.CreateModelId<Song>();
            song.Title = score.Title;
            song.UserId = score.UserId = user.Id;
            song.License = score.License = opts?.License ?? License.Private;
            song.Classification = SongClassification.Standard;
            song.CreatedAt = ZEnv.Now;
            song.Scores.Add(score);
            score.SongId = song.Id;
            score.Slug ??= score.Title?.ToKebabCase(true);
            _context.Data.Save(score, DataState.Created);
            foreach (var part in score.Parts) _context.Data.Save(part, DataState.Created);
            _context.Data.Save(song, DataState.Created);
            ZContexts.Information(_context.Log, "[SCORE] {user} imported {score} into {song}", user.Id, score, song);
            return new SongImport { Song = song, Score = score, Warnings = import.Warnings.ToList(), Errors = import.Errors.ToList() };
        }
    }
}
