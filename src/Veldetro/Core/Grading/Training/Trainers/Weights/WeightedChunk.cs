/*
 * Weights one score chunk as a playable and records which staffs its notes sit on. Callers can
 * scale the weight by how often the chunk has been played.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Grading.Training.Trainers.Weights
{
    public class WeightedChunk : WeightedPlayable
    {
        public ScoreChunk Chunk { get; }

        public bool IsRepeat { get; }

        public List<long> StaffNumbers { get; }

        public int MarkCount => Chunk.Marks.Count;

        public int NoteCount => Chunk.Marks.SelectMany(m => m.Notes).Count();

        public bool HasIntroFor(SkillLevel level)
        {
            // True when any staff allowed for the level has a note in this chunk.
            return SkillLevels.GetAllowedStaffNumbers(level).Any(s => StaffNumbers.Contains(s));
        }

        public WeightedChunk ScaledToPlayCounts(double minPlays, double maxPlays)
        {
            // Example with minPlays 2 and maxPlays 10: 4 plays scale the weight by 6/8 = 0.75, 0
            // plays by 1.25, and 10 or more by 0.1. This object is changed and returned for
            // chaining.
            Weight *= PlayCountTotal >= maxPlays ? 0.1 : (maxPlays - PlayCountTotal) / (maxPlays - minPlays);
            return this;
        }

        public WeightedChunk(ScoreChunk playable, IUserTrainingState state, bool isRepeat = false) : base(
            playable.Context, playable, state)
        {
            Chunk = playable;
            IsRepeat = isRepeat;
            // Notes tied to a prior note are skipped, so a staff is listed only where a note
            // starts in the chunk.
            StaffNumbers = Chunk.Marks.SelectMany(m => m.Notes).Where(n => !n.Flags.IsTiedToPriorNote())
                .Select(n => n.MarkMeasureStaffId).Distinct()
                .ToList();
        }
    }
}
