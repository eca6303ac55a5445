/*
 * A trainer that plays a group of weighted chunks from one score part at a single target skill
 * level. It offers one set of grading options and then reports completion. Its Weight is signed:
 * chunks below the target add their weight and chunks at or above it subtract, so a block with
 * more unlearned material weighs more. The static factories walk a part's chunks in order and
 * split them into blocks at chunks harder than the chosen play level. A block can start with the
 * chunk just before the break, and blocks that end up empty are dropped. The beat span comes from
 * the chunks, or from a solo segment when there are none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Training.SkillMaps;
using Veldetro.Core.Grading.Training.Trainers.Weights;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Training.Trainers.PlayableTrainers
{
    public class PracticeBlocks : TransientObject,
        IBeatSpan,
        IPlayableTrainer,
        IAmWeighted
    {
        /// <summary>
        /// Starts at the first chunk added. With no chunks it falls back to the solo segment and
        /// throws if that is also missing.
        /// </summary>
        public long BeatNumber => Chunks.Any()
            ? Chunks.First().Chunk.BeatNumber
            : (_soloSegment ?? throw new SystemException("No chunks and no segment")).BeatNumber;

        /// <summary>
        /// Sums chunk durations, so beats between non-adjacent chunks are not counted.
        /// </summary>
        public long BeatDuration => Chunks.Any()
        ? Chunks.Sum(c => c.Chunk.BeatDuration)
        : (_soloSegment ?? throw new SystemException("No chunks and no segment")).BeatDuration;

        /// <summary>
        /// Built once on first access through the interface's default method and then cached.
        /// </summary>
        public ScorePartSkillMap SkillMap => _skillMap ??= ((IPlayableTrainer)this).CreateSkillMap();
        private ScorePartSkillMap? _skillMap;
        private ScoreSegment? _soloSegment;

        // ReSharper disable once InconsistentNaming
        [Observable(null)]
        public double Weight { get; set; }

        public override string ToString()
        {
            return $"<WS={Weight} T={Target} {this.GetBeatRange()}>";
        }

        /// <summary>
        /// Unsigned total of chunk weights, unlike the signed Weight.
        /// </summary>
        public double TotalWeight => Chunks.Any() ? Chunks.Sum(c => c.Weight) : 0;
        [Observable(null)]
        public SkillLevel Target { get; }
        public List<WeightedChunk> Chunks { get; } = new List<WeightedChunk>();
        public IUserTrainingState UserState { get; }
        public ScorePart ScorePart { get; }
        /// <summary>
        /// Always null, so these blocks never run in warm-up mode.
        /// </summary>
        public KeySignature WarmUpKey => null;
        public double Minutes { get; private set; }

        /// <summary>
        /// Starts at -1 so the first GetNextGradingOptions call moves it to 0.
        /// </summary>
        private int _seq = -1;

        /// <summary>
        /// With a solo segment the copy re-wraps the segment's chunks as fresh WeightedChunks.
        /// Otherwise it reuses the same chunk objects. Weight is recomputed against the new level
        /// either way.
        /// </summary>
        public PracticeBlocks CloneForLevel(SkillLevel lvl)
        {
            var b = new PracticeBlocks(ScorePart, UserState, lvl);
            if (_soloSegment != null)
            {
                b.WithSoloSegment(_soloSegment);
            }
            else
            {
                b.WithChunk(Chunks.ToArray());
            }
            return b;
        }

        public PracticeBlocks(ScorePart sp, IUserTrainingState state, SkillLevel target) : base(null)
        {
            ScorePart = sp;
            UserState = state;
            Target = target;
        }

        private PracticeBlocks WithSoloSegment(ScoreSegment seg)
        {
            // Chunks are added before _soloSegment is set. Each segment chunk passes through
            // WithChunk and so adds to Weight.
            WithChunk(seg.Chunks.Select(c => new WeightedChunk(c, UserState, false)).ToArray());
            _soloSegment = seg;
            return this;
        }

        public PracticeBlocks WithChunk(params WeightedChunk[] cs)
        {
            foreach (var c in cs)
            {
                Chunks.Add(c);
                // A chunk with no skill record counts as MelodyIntro. For example, a chunk of
                // weight 0.4 at or above Target lowers Weight by 0.4, while one below raises it by
                // 0.4.
                if ((c.Skill?.Skill ?? SkillLevel.MelodyIntro) >= Target)
                {
                    this.Weight -= c.Weight;
                }
                else
                {
                    this.Weight += c.Weight;
                }
            }
            return this;
        }

        public Task<GradingOptions> GetNextGradingOptions(GradedAttempt? completedAttempt)
        {
            // The attempt is ignored. Only the first call returns options and every later call
            // returns null, so a block is graded in one round plus any retries.
            _seq++;

            return Task.FromResult(_seq == 0 ? GetBaseOptions() : null);
        }

        private GradingOptions GetBaseOptions(SkillLevel? skill = null)
        {
            skill ??= Target;

            // The checks run in order: a single chunk is graded as itself, even inside a solo
            // segment; then a solo segment as a whole; otherwise the whole score part narrowed to
            // the block's beat range.
            if (Chunks.Count == 1)
            {
                return GradingOptions.ForPlayable(Chunks.First().Chunk)
                    .WithSkillLevel(skill.Value);
            }

            if (_soloSegment != null)
            {
                return GradingOptions.ForPlayable(_soloSegment)
                    .WithSkillLevel(skill.Value);
            }

            return ScorePart.ToGradingOptions()
                .WithBeatRange(this.GetBeatRange())
                .WithSkillLevel(skill.Value);
        }

        public Task<GradingOptions> GetRetryGradingOptions(GradedAttempt completedAttempt)
        {
            Minutes += completedAttempt.Minutes;
            return Task.FromResult(completedAttempt.GetDefaultRetryOptions());
        }

        /// <summary>
        /// A desired level above the cap returns the cap without checking allowedLevels. Otherwise
        /// the first allowed level at or above the desired one is returned, or the last allowed
        /// level if none is. With an ascending list, a desired level between two allowed levels
        /// therefore resolves to the higher one.
        /// </summary>
        private static SkillLevel SelectTargetLevel(SkillLevel desiredLevel, SkillLevel capLevel, SkillLevel[] allowedLevels)
        {
            if (desiredLevel > capLevel)
            {
                return capLevel;
            }

            foreach (var l in allowedLevels)
            {
                if (l >= desiredLevel)
                {
                    return l;
                }
            }
            return allowedLevels.Last();
        }

        /// <summary>
        /// Seeds a new block with the chunk before a break so play resumes with some lead-in. A
        /// null chunk gives an empty block.
        /// </summary>
        private static PracticeBlocks CreateForLastChunk(ScorePart sp, IUserTrainingState state, SkillLevel playLevel, WeightedChunk? lastChunk)
        {
            var practice = new PracticeBlocks(sp, state, playLevel);

            if (lastChunk != null)
            {
                practice.WithChunk(lastChunk);
            }
            return practice;
        }

        private static List<PracticeBlocks> GetChunkGroups(
            ScorePart sp, IUserTrainingState state,
            SkillLevel? pl = null, SkillLevel? cap = null,
            params WeightedChunk[] chunks)
        {
            if (!chunks.Any())
            {
                // With no chunks given, every chunk of every segment is used in segment order.
                chunks = sp.Segments.SelectMany(s => s.Chunks).Select(c => new WeightedChunk(c, state, false)).ToArray();
            }
            var cs = chunks.ToList();
            var firstSkill = cs.First().CurrentSkillLevel;
            var capLevel = cap ?? SkillLevel.Expert;
            // The play level is the requested level or else the first chunk's current level,
            // capped and snapped to an allowed level.
            var playLevel = SelectTargetLevel(pl ?? firstSkill, capLevel, sp.AllowedLevels);

            var padIntros = playLevel == SkillLevel.MelodyIntro;
            var cur = new PracticeBlocks(sp, state, playLevel);

            var retVal = new List<PracticeBlocks> { cur };
            if (!cs.Any())
            {
                return retVal;
            }

            // The play-count range across all chunks is passed to ScaledToPlayCounts for each
            // chunk added.
            var minPc = cs.Min(c => c.Skill?.PlayCount ?? 0);
            var maxPc = cs.Max(c => c.Skill?.PlayCount ?? 0);

            WeightedChunk? last = null;
            for (var i = 0; i < cs.Count; i++)
            {
                var c = cs[i];
                // A chunk harder than the play level closes the current block. If intro/outro
                // padding applies and the block is non-empty, it is appended as an outro first. A
                // new block then starts with the previous unscaled chunk. For example, levels low,
                // low, high, low with no padding give blocks {c0, c1} and {c1, c3}.
                if (c.CurrentSkillLevel > playLevel)
                {
                    if (playLevel.ShouldPadIntroOutro() && cur.Chunks.Any())
                    {
                        cur.WithChunk(c.ScaledToPlayCounts(minPc, maxPc));
                    }
                    retVal.Add(cur = CreateForLastChunk(sp, state, playLevel, last));
                }
                else if (padIntros)
                {
                    cur.WithChunk(c.ScaledToPlayCounts(minPc, maxPc));
                    retVal.Add(cur = CreateForLastChunk(sp, state, playLevel, null));
                }
                else
                {
                    cur.WithChunk(c.ScaledToPlayCounts(minPc, maxPc));
                }
                last = c;
            }
            // Removes empty blocks, such as the trailing one left by intro padding.
            return retVal.Where(pb => pb.Chunks.Any()).ToList();
        }

        /// <summary>
        /// Uses minLevel as the desired play level over all of the part's chunks, capped at Expert.
        /// </summary>
        public static List<PracticeBlocks> AtOrBelowSkillLevel(ScorePart scorePart, IUserTrainingState state,
            SkillLevel minLevel) => GetChunkGroups(scorePart, state, pl: minLevel)
            .ToList();

        /// <summary>
        /// Takes the play level from the first given chunk, limited by capLevel.
        /// </summary>
        public static List<PracticeBlocks> GroupAllChunks(ScorePart scorePart, IUserTrainingState state,
            SkillLevel capLevel, params WeightedChunk[] chunks) => GetChunkGroups(scorePart, state,
                cap: capLevel, chunks: chunks)
            .ToList();
    }
}
