/*
 * Turns the marks of a score into chord-based matches and practice chunks. GetChordRun does the
 * chord analysis: it starts from the marks on the earliest beat, merges up to six following beats
 * when that raises the chord score, and then extends the chord beat by beat. GroupMarksByChord and
 * ToScorePatterns walk forward through the beats and call it repeatedly, jumping past each chord
 * found or to the next mark when none forms. The segment helpers create a segment on one measure,
 * then build chunks from marks and widen the segment's beat duration and last measure to cover
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using TuneLib;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Skills.Patterns
{
    [ApiDocs("Builds SkillPattern matches out of Marks in a Score")]
    public static class ScorePatternMatcher
    {
      
        /// <summary>
        /// With no marks passed, every mark of every staff is used. Each pass analyses under the
        /// first measure's key signature. Because beatNum never exceeds the highest mark beat,
        /// tMarks always holds at least that mark.
        /// </summary>
        internal static List<ChordMarks> GroupMarksByChord(this ScorePart scorePart,  params Mark[] marks)
        {
            var beatNum = 0L;
            var measures =  scorePart.Staves.SelectMany(s=> s.Measures).ToList();
            
            if (!marks.Any())
            {
                marks = measures.SelectMany(m => m.Marks).ToArray();
            }
            long hi = marks.Max(m => m.BeatNumber);
           
            ChordMarks previous = null;
            var chords = new List<ChordMarks>();
            // Start from the beginning and group the marks into chords
            while( beatNum <= hi)
            {
                var firstKey = measures.First().KeySignature;
                var tMarks = marks.Where(m => m.BeatNumber >= beatNum).ToList();
                var chord = GetChordRun(firstKey, tMarks);
                if (chord == null)
                {
                    // No chord starts here, so the walk jumps to the next later mark beat, or one
                    // beat on if none is left.
                    beatNum = tMarks.Where(m => m.BeatNumber > beatNum).Select(m => m.BeatNumber).DefaultIfEmpty(beatNum + 1).Min();
                    continue;
                }
                
                // Consecutive chords with the same root note are merged into one group instead of
                // being listed separately.
                if (previous != null && previous.Chord.RootNote == chord.Chord.RootNote)
                {
                    previous.AddMarks(chord.Marks.ToArray());
                }
                else
                {
                    previous = chord;
                    chords.Add(chord);
                }

                // The walk resumes after the last beat the chord consumed, so its marks are not
                // analysed twice.
                beatNum = chord.Marks.Max(m => m.BeatNumber)+1;
            }

            return chords;
        }
        
        /// <summary>
        /// By default the range covers the whole practice part, from beat 0 to its BeatDuration.
        /// Only marks of PracticeScorePart whose beat falls in the range are chunked.
        /// </summary>
        public static ScoreSegment WithChunk(this ScoreSegment segment, BeatRange beatRange = null)
        {
            if(beatRange is null)
                beatRange = new BeatRange(0, segment.PracticeScorePart.BeatDuration);
            
            var marks = segment.PracticeScorePart.Staves
                .SelectMany(s => s.Measures)
                .SelectMany(m => m.Marks)
                .Where(ma => beatRange.ContainsBeat(ma)).ToList();

            return WithChunk(segment, CreateChunkFromMarks( segment, marks.ToArray()));
        }

        /// <summary>
        /// Adds the chunk once and only ever grows the segment. BeatDuration becomes at least the
        /// chunk end minus the segment start: a segment at beat 8 with a chunk ending at 20 gets at
        /// least 12. MeasureStop becomes at least the highest measure id among the chunk's marks.
        /// </summary>
        public static ScoreSegment WithChunk(this ScoreSegment segment, ScoreChunk chunk)
        {
            if (!segment.Chunks.Contains(chunk)) segment.Chunks.Add(chunk);
            segment.BeatDuration = Math.Max(segment.BeatDuration, chunk.GetBeatEndNumber() - segment.BeatNumber);
            segment.MeasureStop = Math.Max(segment.MeasureStop,chunk.Marks.Max(m => m.MeasureId));
            return segment;
        }
        
         
        /// <summary>
        /// Builds a chunk out of the marks, with its chord when one can be found.
        /// </summary>
        private static ScoreChunk CreateChunkFromMarks(this ScoreSegment segment, params Mark[] marks)
        {
            // The key is read from ScorePart at the earliest mark beat. When a chord is found, the
            // chunk holds only that chord's marks. Otherwise it keeps all the given marks and gets
            // no Root or ChordMarks.
            var chord = ChordMarks.ExactChord (segment.ScorePart.GetKeySignature(marks.Min(m => m.BeatNumber)), marks);
           var ma = chord?.Marks ?? marks.ToList();
            var bn = ma.Min(m => m.BeatNumber);
            ZContexts.Information(ZEnv.Log, "[NOTE] {chord} = {measure}m {beat}b", chord, segment.MeasureStop, bn);
            var chunk = segment.EnsureChunk(bn);
            // The duration runs from the chunk's start beat to the latest end among its marks.
            chunk.BeatDuration = ma.Max(m => m.GetBeatEndNumber()) - chunk.BeatNumber;
            chunk.Marks = ma;
            chunk.Segment = segment;
            chunk.SegmentId = segment.Id;
            
            if (chord != null)
            {
                chunk.Root = new KeyedChord(
                    chord.Chord.RootNote, chord.Chord.Interval, chord.KeySignature, 0);
                chunk.ChordMarks = chord;
            }
            else
            {
                ZContexts.Warning(ZEnv.Log, "[CHORD] no analysis");
            }

            return chunk;
        }

        /// <summary>
        /// A non-negative measureNumber picks the primary-staff measure by Id, and a negative one
        /// picks the measure containing beatNumber. First throws if no measure qualifies. The
        /// segment starts with duration 0 on that single measure and is grown later by WithChunk.
        /// </summary>
        public static ScoreSegment CreateSegment(this ScorePart part, long beatNumber=0, long measureNumber = -1)
        {
            var measure = part.PrimaryStaff.Measures.First(m => measureNumber >= 0 && m.Id == measureNumber || measureNumber < 0 && m.ContainsBeatNumber(beatNumber));
            var segment = ScoreSegment.ForScorePart(part);
            segment.BeatNumber = beatNumber;
            segment.BeatDuration = 0;
            segment.MeasureStart = measure.Id;
            segment.MeasureStop = measure.Id;
            return segment;
        }

        /// <summary>
        /// Searches greedily for repeated melodies among the matches, longest first. The size
        /// starts at half the match count rounded up, so 7 matches give 4, and every start index is
        /// tried. A candidate needs at least two occurrences. The highest-scoring candidate is
        /// claimed, its notes at each occurrence go into claimedNotes, and the same size is tried
        /// again. The size drops only when no candidate remains, and the search stops below 2.
        /// </summary>
        private static List<MelodicPattern> DetectMelodies(this IEnumerable<ScorePatternMatch> mtchs)
        {
            var melodies = new List<MelodicPattern>();
            var matches = mtchs.ToList();
            var claimedNotes = new HashSet<int>();
            int melodySize = (int)Math.Ceiling(matches.Count / 2.0);

            while (melodySize >= 2)
            {
                int maxStart = matches.Count - melodySize + 1;
                var candidates = new List<MelodicPattern>();

                for (int i = 0; i < maxStart; i++)
                {
                    var candidate = new MelodicPattern(i, melodySize, matches, claimedNotes);

                    // Minimum 2 occurrences required
                    if (candidate.Occurrences.Count >= 2)
                        candidates.Add(candidate);
                }

                if (candidates.Any())
                {
                    candidates.Sort((a, b) => b.Score.CompareTo(a.Score));
                    var best = candidates.First();
                    best.ClaimMelodicPatterns();
                    melodies.Add(best);

                    foreach (var startIdx in best.Occurrences.Keys)
                        for (int j = 0; j < best.PatternSize; j++)
                            claimedNotes.Add(startIdx + j);
                    
                    ZContexts.Information(ZEnv.Log, "[PATN] note count {size} score {score} at {occur} locations",
                        best.SemitoneIntervals.Count, best.Score, best.Occurrences.Count);
                }
                else
                {
                    melodySize--;
                }
            }

            return melodies;
        }
        
        /// <summary>
        /// Walks from beat 0 to the beat of the staff's last mark, adding one match per chord run
        /// and resuming one beat after the match's last mark. Where no chord forms, it jumps to the
        /// next mark after the current beat, or one beat ahead.
        /// </summary>
        internal static List<ScorePatternMatch> ToScorePatterns(this Staff staff)
        {
            var partMatches = new List<ScorePatternMatch>();
            // Start from the beginning and find the chord runs of the staff
            long beat = 0;
            long end = staff.Measures.SelectMany(m =>  m.Marks).Last().BeatNumber;
            while( beat <= end)
            {
                var top = GetNextPatternMatch(staff, beat);
                if (top == null)
                {
                    // here we find a rest and move measure to measure
                    var next = staff.Measures.SelectMany(m => m.Marks).FirstOrDefault(m => m.BeatNumber > beat);
                    beat = next?.BeatNumber ?? beat +1;
                }
                else
                {
                    partMatches.Add(top);
                    beat =top.Marks.Last().BeatNumber +1;
                }
            }

            return partMatches;
        }

        /// <summary>
        /// Marks are bucketed by beat so that every note on a beat is treated together. If the
        /// earliest beat's marks form no exact chord, the result is null.
        /// </summary>
        internal static ChordMarks GetChordRun(KeySignature key, List<Mark> marks)
        {
            // group marks by beat
            Dictionary<long,List<Mark>> marksByBeat = marks.GroupBy(m => m.BeatNumber)
                .ToDictionary(m =>m.Key,m=> m.ToList());
            // order them by beat
            var pivots = marksByBeat.Keys.ToList();
            pivots.Sort();
            // back off if score is better
            int max = Math.Min(6, pivots.Count - 1);
            int prv = 0;
            var exactChord = ChordMarks.ExactChord(key, marksByBeat[pivots[0]].ToArray());
            if(exactChord == null)
                return null;

            // Merges of the first beat with max following beats are tried from the largest down. A
            // merge replaces the current chord only when its score is strictly higher, and prv
            // records how many beats it absorbed. For example, with 10 beats the merges 0–6, 0–5 …
            // 0–1 are tried; if 0–3 wins, prv is 3.
            while (max >= 1)
            {
                // the marks of the first beat
                var macroMarks = marksByBeat[pivots[0]].ToList();
                // add the marks of the following beats
                for(int i=1;i <= max;i++)
                    macroMarks.AddRange(marksByBeat[pivots[i]]);

                var macroChord = ChordMarks.ExactChord(key, macroMarks.ToArray());
                // use the chord with the higher score
                if (macroChord != null && macroChord.Score > exactChord.Score)
                {
                    prv = max;
                    exactChord = macroChord;
                }

                max--;
            }

            // Later beats are then added one at a time, starting after the merged ones, until
            // ExtendChord refuses one. With a single beat, both loops are skipped.
            for (int i = prv+1; i < pivots.Count; i++)
                if (!exactChord.ExtendChord(marksByBeat[pivots[i]].ToArray()))
                    break;

            return exactChord;
        }
        
        /// <summary>
        /// Looks only at marks from curBeatNum onward, in the measure containing that beat and
        /// every measure with a higher Id, under that measure's key signature. Returns null when no
        /// measure contains the beat or no chord forms there.
        /// </summary>
        internal static ScorePatternMatch GetNextPatternMatch(Staff staff, long curBeatNum)
        {
            var measure = staff.Measures.FirstOrDefault(m => m.ContainsBeatNumber(curBeatNum));
            if (measure == null)
                return null;
            var curMeasureIdx = measure.Id;
            var availableMeasures = new List<Measure>( new []{measure});
            availableMeasures.AddRange(staff.Measures.Where(m => m.Id > curMeasureIdx));
                
            var key = measure.KeySignature;
            var patterns = SkillsSeed.PatternsForKey(key);
            // the marks to play
            var notes = availableMeasures.SelectMany(m => m.Marks.Where(a => a.BeatNumber >= curBeatNum)).ToList();
            var exactChord = GetChordRun(key, notes);
            
            if (exactChord == null)
                return null;
            ZContexts.Information(ZEnv.Log, "CHORD {staff} {beat} = {ca}",staff.Id,curBeatNum, exactChord);
            return new ScorePatternMatch(staff.Context, exactChord.Chord.RootNote,exactChord.Chord.Interval,exactChord.Chord.KeySignature.Mode,
                exactChord.Score, exactChord.Marks.ToList());

        }
    }
}
