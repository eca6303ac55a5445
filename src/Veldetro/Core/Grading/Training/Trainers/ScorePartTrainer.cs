/*
 * Chooses the next batch of playable trainers for one score part, following the part's own
 * training plan or a default plan built on the fly. GetTrainingSequence loads the user's state and
 * walks the plan steps in order, optionally filtered by playable ids. It returns the first
 * non-empty list that GetStepTrainers gives. A step without a playable id trains the whole part
 * through TrainEntireScoreUpToSkill. A step flagged for melody intro on a segment may yield melody
 * introduction blocks instead of the generic past-level trainer. _trainCount adds up across calls,
 * so a trainer that never produced anything can be logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using JetBrains.Annotations;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Grading.Training.Trainers.Weights;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Grading.Training.Trainers
{
    public class ScorePartTrainer : Trainer
    {
        public ScorePart ScorePart { get; }
        /// <summary>
        /// Overwritten on every GetTrainingSequence call and again for each whole-part step, so it
        /// only reflects the most recent lookup.
        /// </summary>
        private SkillLevel? _currentSkill;
        /// <summary>
        /// Holds the ToString form of each playable id, because plan steps are matched by string
        /// comparison; an empty list means every step is eligible.
        /// </summary>
        private readonly List<string> _restrictToPlayables = new List<string>();
        /// <summary>
        /// Running total of trainers handed out over the trainer's lifetime; it is never reset, so
        /// the "never trained" log fires only while nothing has been returned yet.
        /// </summary>
        private int _trainCount;

        /// <summary>
        /// Ids whose PlayableIndex is zero are skipped, so passing only such ids leaves the
        /// restriction list empty, which lifts the restriction entirely.
        /// </summary>
        public ScorePartTrainer([NotNull] IUserTrainingState user, [NotNull] ScorePart scorePart,
            params PlayableIdentifier[] playIds) : base(user, scorePart)
        {
            ScorePart = scorePart;
            // The trainer will attempt to train only playables with these ids.
            _restrictToPlayables.AddRange(playIds.Where(id => id.PlayableIndex != 0).Select(id => id.ToString()));
        }

        /// <summary>
        /// Returns trainers for one plan step, or an empty list when the step is already satisfied
        /// or its playable is missing; an empty result makes the caller move on to the next step.
        /// </summary>
        private List<IPlayableTrainer> GetStepTrainers(ScorePlayableTrainingStep step)
        {
            if (step.PlayableId == null)
            {
                _currentSkill = UserState.GetScorePartSkillLevel(ScorePart);
                return TrainEntireScoreUpToSkill(_currentSkill.Value, step.TargetLevel);
            }

            IAmPlayable playable = ScorePart.AllPlayables.FirstOrDefault(p => p.PlayableId == step.PlayableId);
            if (playable == null)
            {
                ZContexts.Warning(Log, "[TRAIN] playable {id} not found in {sp}", step.PlayableId, ScorePart);
                return new List<IPlayableTrainer>();
            }
            
            SkillLevel currentSkillLevel = UserState.GetPlayableSkillLevel(playable);
            // Only a level strictly above the target counts as done; a playable sitting exactly at
            // the target is still trained past it.
            if (currentSkillLevel > step.TargetLevel)
            {
                return new List<IPlayableTrainer>();
            }

            // If a segment has no melody introductions to offer, control falls through to the
            // generic past-level trainer below rather than returning empty.
            if (step.Flags.HasFlag(TrainingStepFlags.MelodyIntro) &&  playable is ScoreSegment segment)
            {
                List<IPlayableTrainer> intro = GetMelodyIntroductions(segment);
                if (intro.Any())
                {
                    return intro;
                }
            }
            else if (!(playable is ScoreSegment))
            {
                ZContexts.Warning(Log, "[TRAIN] playable {p} is not a segment; can't intro melodies", playable);
            }

            ZContexts.Debug(Log, "[TRAIN] step {num} = from {from} to {targ}", step.Number, currentSkillLevel, step.TargetLevel);
            return new TrainPlayablePastLevel(Context, UserState, step.TargetLevel, playable).ToTrainingList();
        }

        /// <summary>
        /// The state load must finish before any skill lookup, since every level below is read from
        /// UserState; the first step that yields trainers wins, and an empty list means the plan is
        /// exhausted or filtered out.
        /// </summary>
        protected override async Task<List<IPlayableTrainer>> GetTrainingSequence(int seq)
        {
            await UserState.LoadStateForPlayables(ScorePart);

            _currentSkill = UserState.GetScorePartSkillLevel(ScorePart);
            // If no training plan, make a default one
            ScorePartTrainingPlan plan = ScorePart.TrainingPlan ?? Context.CreateModelId<ScorePartTrainingPlan>()
                .BeginTraining(ScorePart).DefaultPlan(SkillLevels.DefaultIntros);
            // Kept only for the diagnostic log when nothing is trained.
            List<string> avails = plan.Steps.Select(s => s.PlayableId).ToList();

            foreach (var step in plan.Steps)
            {
                if (!_restrictToPlayables.Any() || _restrictToPlayables.Contains(step.PlayableId))
                {
                    List<IPlayableTrainer> stepTrainers = GetStepTrainers(step);
                    if (stepTrainers.Any())
                    {
                        _trainCount += stepTrainers.Count;
                        return stepTrainers;
                    }
                }
            }

            if (_trainCount == 0)
            {
                ZContexts.Information(Log, "[TRAIN] ScorePartTrainer never trained anything; playbles: {ids} not in avails {avails}", _restrictToPlayables, avails);
            }

            return new List<IPlayableTrainer>();
        }

        /// <summary>
        /// Builds weighted chunks, keeps those with an intro for MelodyIntro, and produces block
        /// trainers only when both the segment and its weakest such chunk are at or below
        /// MelodyOnlyIntro; otherwise the list is empty.
        /// </summary>
        private List<IPlayableTrainer> GetMelodyIntroductions(ScoreSegment segment)
        {
            var list = new List<IPlayableTrainer>();

            SkillLevel segmentLevel = UserState.GetPlayableSkillLevel(segment);
            var chx = segment.Chunks.Select(c => new WeightedChunk(c, UserState)).ToList();
            var weightedChunks = chx.Where(c => c.HasIntroFor(SkillLevel.MelodyIntro)).ToList();
            if (!weightedChunks.Any())
            {
                ZContexts.Information(Log, "[TRAIN] SEGMENT {seg} has no chunks FOR {last} " +
                    "(staves {staves} not covered in {staffList}; mark count = {mc}, note count = {nc})",
                    segment, SkillLevel.MelodyIntro, SkillLevels.GetAllowedStaffNumbers(SkillLevel.MelodyIntro),
                    chx.SelectMany(c => c.StaffNumbers).Distinct().ToList(), chx.Select(c => c.MarkCount), chx.Select(c => c.NoteCount));
                return list;
            }

            SkillLevel minSkill = weightedChunks.Min(c => c.CurrentSkillLevel);
            if (segmentLevel <= MarkSkillLevels.MelodyOnlyIntro && minSkill <= MarkSkillLevels.MelodyOnlyIntro)
            {
                // Make a list of chunks whose current skill is markMelody or below
                
                var blocks = PracticeBlocks.GroupAllChunks(ScorePart, UserState, SkillLevel.MelodyOnly, weightedChunks.ToArray()).ToList();
                // Index of the first grouped block still needing the intro; a negative result
                // means every block is already past it.
                int firstBelow = blocks.FindIndex(b => b.Target <= MarkSkillLevels.MelodyOnlyIntro);
                if (firstBelow < 0) return new List<IPlayableTrainer>();        // This segment's chunks are done

                ZContexts.Information(Log, "[TRAIN] INTRO {intro}; FIRST @{new} SEG {seg} blocks {lvls} (chunks: {levels}) ({total}:{segs})",
                    SkillLevel.MelodyIntro, firstBelow, segment, blocks.Select(b => b.Target), weightedChunks.Select(c => c.CurrentSkillLevel), weightedChunks.Count, ScorePart.Segments.Count);

                List<WeightedChunk> included = new List<WeightedChunk>();
                if (firstBelow > 0)                                         // Add more potential chunks, It's easy to shorten the list later
                    included.Add(blocks[firstBelow - 1].Chunks.Last());     // Add the last chunk from the item above

                // The first blocks whose skill is at or below markMelodyOnly
                int added = 0;
                // Takes at most two low blocks, each required to hold exactly one chunk, and emits
                // each block twice: once at its own target and once cloned at MelodyOnly. Example:
                // targets [high, low, low, low]. Here firstBelow is 1, block 0's last chunk is
                // seeded, and blocks 1 and 2 add four trainers. The next loop stops at block 3,
                // and three included chunks add a fifth combined trainer.
                while (added < 2 && firstBelow < blocks.Count && blocks[firstBelow].Target <= MarkSkillLevels.MelodyOnlyIntro)
                {
                    PracticeBlocks block = blocks[firstBelow];
                    if (block.Chunks.Count != 1) throw new SystemException($"{block.Target} block had {block.Chunks.Count} chunks");

                    list.Add(block);                                        // Train the *whole* block (mark) to the next skillLevel
                    ++added;                                                // Just do two
                    list.Add(block.CloneForLevel(SkillLevel.MelodyOnly));
                    included.AddRange(block.Chunks);
                    ++firstBelow;
                }
                
                // While the blocks have consecutive chunks
                while (firstBelow < blocks.Count && blocks[firstBelow].Target > MarkSkillLevels.MelodyOnlyIntro)
                {
                    included.AddRange(blocks[firstBelow].Chunks);
                    ++firstBelow;
                }
                
                // A single included chunk would only repeat what the per-block trainers already
                // cover, so the combined MelodyOnly block needs at least two.
                if (included.Count > 1)       
                {
                    list.Add(new PracticeBlocks(ScorePart, UserState, SkillLevel.MelodyOnly).WithChunk(included.ToArray()));
                }
            }

            return list;
        }

        /// <summary>
        /// Falls back in order: the heaviest practice block of three or more chunks, then the first
        /// segment containing any low chunk, then the first segment at or below the level, then the
        /// whole part.
        /// </summary>
        private List<IPlayableTrainer> TrainEntireScoreUpToSkill(SkillLevel currentSkillLevel, SkillLevel targetLevel)
        {
            // Select one segment chunk group that is at the set level; if this is not found, we
            // practice whole segments at skill level by iterating over all whole segments.
            if (currentSkillLevel > targetLevel)
            {
                return new List<IPlayableTrainer>();
            }
            
            // Blocks whose chunks are at or below the current level; blocks with fewer than three
            // chunks are still used below to locate their segments.
            var beforeSpill = PracticeBlocks.AtOrBelowSkillLevel(ScorePart, UserState, currentSkillLevel).ToList();
            List<PracticeBlocks> practiceBlocks = beforeSpill.Where(pb => pb.Chunks.Count >= 3).ToList();
            if (practiceBlocks.Any())
            {
                ZContexts.Information(Log, "[TRAIN] score practice blocks {count} @ {skill}", practiceBlocks.Count, currentSkillLevel);
                return SelectFirstBlockByWeight(practiceBlocks);
            }
            
            if (beforeSpill.Any())
            {
                var chunks = beforeSpill.SelectMany(pb => pb.Chunks).Select(c => c.Chunk).ToList();
                // Matches chunks by Contains on the chunk objects, and segments.First() follows
                // ScorePart.Segments order rather than weight.
                var segments = ScorePart.Segments.Where(s => s.Chunks.Any(c => chunks.Contains(c))).ToList();
                if (segments.Any())
                {
                    ZContexts.Information(Log, "[TRAIN] whole segments do not have all chunks at {level}: {segments}", currentSkillLevel, segments.Select(s => s.ToString()));
                    return new TrainPlayablePastLevel(Context, UserState, currentSkillLevel, segments.First()).ToTrainingList();
                }
            }

            foreach (ScoreSegment segment in ScorePart.Segments)
            {
                // Reached when no block was at or below the level, so this checks segment-level
                // skill directly.
                if (UserState.GetPlayableSkillLevel(segment) <= currentSkillLevel)
                {
                    return new TrainPlayablePastLevel(Context, UserState, currentSkillLevel, segment).ToTrainingList();
                }
            }

            // If we didn't already find a segment to practice, just train the whole score up to the current skill level
            return new TrainPlayablePastLevel(Context, UserState, currentSkillLevel, ScorePart).ToTrainingList();
        }
        
        /// <summary>
        /// Sorts the caller's list in place by descending weight and returns only the heaviest
        /// block; List.Sort is not stable, so among equal weights the winner is not fixed.
        /// </summary>
        private List<IPlayableTrainer> SelectFirstBlockByWeight(List<PracticeBlocks> practiceBlocks)
        {
            if (!practiceBlocks.Any())
            {
                return new List<IPlayableTrainer>();
            }

            // Pick the block with the highest weight
            practiceBlocks.Sort((a, b) => b.Weight.CompareTo(a.Weight));
            ZContexts.Information(Log, "[TRAIN] {level} PARTS {count} = {parts}", practiceBlocks.First().Target, practiceBlocks.Count, practiceBlocks.Select(s => s.Chunks.Count + ": " + s.Weight));
            return new List<IPlayableTrainer> {practiceBlocks.First()};
        }
    }
}
