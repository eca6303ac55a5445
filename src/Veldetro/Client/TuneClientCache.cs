using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Synths;
using Veldetro.Core.WebPages;

namespace Veldetro.Client
{
    /// <summary>
    /// What the client fetches from the server: pages and lessons are kept in memory for the run,
    /// the public synthesizer list on disk (under DiskPath) for the next start; scores are fetched
    /// each time.
    /// </summary>
    public abstract class TuneClientCache : LogicBase
    {
        private readonly Dictionary<string, WebPageContent> _webPages = new();
        private readonly Dictionary<string, Lesson> _lessons = new();
        private List<Lesson> _lessonList;

        public abstract string DiskPath { get; }

        private string SynthsPath => Path.Combine(DiskPath, "synths-public.json");

        /// <summary>
        /// Null when nothing was kept.
        /// </summary>
        public List<InstrumentSynthesizer> PublicSynths
        {
            get => File.Exists(SynthsPath) ? ZJson.DeserializeObject<List<InstrumentSynthesizer>>(File.ReadAllText(SynthsPath)) : null;
            set => File.WriteAllText(SynthsPath, ZJson.SerializeObject(value));
        }

        protected TuneClientCache(IZContext context) : base(context)
        {
        }

        public async Task<WebPageContent> LoadWebPage(string id)
        {
            if (_webPages.TryGetValue(id, out var page)) return page;
            return _webPages[id] = await Context.BeginRequest<WebPageQuery>().GetWebPage(id).Execute();
        }

        public async Task<List<Lesson>> LoadLessons() => _lessonList ??= await Context.BeginRequest<LessonQuery>().GetLessons().Execute();

        public Task<Score> LoadScore(string scoreId) => Context.BeginRequest<ScoreQuery>().GetScore(scoreId).Execute();

        public Task<Score> LoadSheetMusic(string artistSlug, string scoreSlug) =>
            Context.BeginRequest<ScoreQuery>().GetSheetMusic(artistSlug, scoreSlug).Execute();

        public async Task<Lesson> LoadLesson(string id)
        {
            if (_lessons.TryGetValue(id, out var lesson)) return lesson;
            lesson = _lessons[id] = await Context.BeginRequest<LessonQuery>().GetLesson(id).Execute();
            // Each step that names a score part carries it, for play.
            foreach (var step in lesson.Steps.Where(s => s.ScorePartId != null))
                step.ScorePart = (await LoadScore(step.ScorePartScoreId)).Parts.First(p => p.Id == step.ScorePartId);
            return lesson;
        }
    }
}
