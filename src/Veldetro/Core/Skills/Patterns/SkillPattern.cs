/*
 * Describes one interval pattern whose direction and semitone steps are encoded in its Id, and
 * scores played marks against it. ScoreMarks measures each pitch from the root, plus twelve per
 * octave above the lowest, and returns the fraction of steps matched. Only a full match is
 * multiplied by a difficulty weight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Patterns
{
    [ApiDocs("A skill as it relates to a specific chord IN A KEY (thus Maj/Min chord expressions yield different skill patterns)")]
    public class SkillPattern : ModelId, IIntervalPattern
    {
        
        public bool IsAscending => Id.Contains("+");
        
        private List< short> _intervals;
        [ApiDocs("Informal name of the pattern, for user display")]
        [MaxLength(255)]
        public string Name{get;set;}

        /// <summary>
        /// Parsed once from the Id and cached. The text after the last '+' (or '-' when descending)
        /// is split on '_', so an Id ending in '+0_4_7' gives [0, 4, 7]. Later changes to Id do not
        /// refresh the list.
        /// </summary>
        [ApiDocs("Each note within the pattern (extracted from the ID of the pattern)")]
        [NotMapped]
        public List<short> SemitoneIntervals => _intervals ??= Id.Split(IsAscending ? "+" : "-").Last().Split("_").Select(short.Parse).ToList();

              
        
        [ApiDocs("All additional notes in the pattern")]
        public MusicInterval ChordInterval{get;set;}
        
        

        /// <summary>
        /// Starts at 1, multiplies by 1.5 for an octave, and by 1 plus the listed value for any
        /// interval found in ChordIntervals. A descending pattern with neither adjustment weighs
        /// 0.99999.
        /// </summary>
        private double CalculateWeight()
        {
            // use 1 for simple chords, decay for advanced chords
            double weight = 1;
            //descending patterns are rated lower
            if (!IsAscending)
                weight *= 0.99999;

            // octave intervals are more difficult
            if (ChordInterval == MusicInterval.Octave)
                weight *= 1.5;

            // increase weight the higher the interval
            if (MusicIntervals.ChordIntervals.TryGetValue(ChordInterval, out var diff))
                weight *= (1 + diff);

            return weight;
        }


        public string Descriptor => ChordInterval.GetIntervalName() + " " + (IsAscending ? "Asc" : "Desc");
      
        /// <summary>
        /// If matched, return a weight for the overall expressed score
        /// </summary>
        /// <param name="rootNote"></param>
        /// <param name="marks"></param>
        /// <returns></returns>
        public double ScoreMarks(NoteName rootNote, List<Mark> marks)
        {
            var first = marks.FirstOrDefault();
            if (first == null)
                return 0;
            
            // The first mark needs notes that are not all tied to a prior note. After that check,
            // any mark with a tied played note is dropped.
            if(
                ! first.Notes.Any() || 
                first.Notes.All(n => NoteFlags.IsTiedToPriorNote(n.Flags))
              )
            {
                return 0;
            }

            
            // don't count tied notes to prior chord into new chord
            marks = marks.Where(m => m.PlayedNotes.Any() && !m.PlayedNotes.Any(n => NoteFlags.IsTiedToPriorNote(n.Flags))).ToList();

            
            
            // too few notes
            if (marks.Count() < SemitoneIntervals.Count())
                return 0;
            
            marks = marks.Take(SemitoneIntervals.Count()).ToList();
            
            // get the pitch information for the marks
            var pitches = marks.Select(m => m.PlayedNotes.First().Pitch).ToList();
            // get minimum pitch for all note marks given
            var minp = pitches.Min(p=> p.OctaveNum);
            
            double score = 0;
            // count matched intervals relative to the lowest octave
            int cnt = SemitoneIntervals.Count();
            // A mark's first played pitch scores a hit when its offset from the root, as given by
            // Subtract, plus 12 per octave above the lowest equals the step. If Subtract yields 0,
            // 4 and 7 against [0, 4, 7], the score is 1 and the weight applies. Two hits give
            // 0.667 with no weight.
            for (int i = 0; i < cnt; i++)
                if ( (int)pitches[i].NoteName.Subtract(rootNote) + (pitches[i].OctaveNum - minp) * 12 ==  SemitoneIntervals[i])
                    score++;
            
            score /= cnt;
            
            if (score >= 1)
                score *= CalculateWeight();
            return score;
        }

        /// <summary>
        /// True only if the list is at least as long as the pattern and each leading entry is
        /// non-null and equal to its step. Extra entries are ignored, so [0, 4, 7, 12] matches [0,
        /// 4, 7] but [0, null, 7] does not.
        /// </summary>
        public bool MatchesNotes(List<int?> semitoneIntervals)
        {
            var min = SemitoneIntervals.Count();
            if (semitoneIntervals.Count() < min )
                return false;
            for (int i = 0; i < min; i++)
            {
                var p  =semitoneIntervals[i];
                
       
                if (!p.HasValue || semitoneIntervals[i].Value != SemitoneIntervals[i])
                    return false;
            }



            return true;
        }

        public override string ToString() => Name;

        public SkillPattern() : base(null, null) {}
    }
}
