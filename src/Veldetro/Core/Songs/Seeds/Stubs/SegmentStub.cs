/*
 * Builds one score segment for a treble and a bass staff from chunks of marks, then writes it into
 * a score part. Chunks are added in order: WithPattern settles the default note duration, and each
 * chunk is then stamped with the segment's running beat and appended mark by mark to both staff
 * stubs. The With* methods set properties and return the same stub for chaining. WithMeasureEnding
 * can pad the last marks to a full measure. AddToScore then writes both staves from a given beat
 * and requires equal end beats. It also lays chord chunks over the segment's beat range and styles
 * the closing measure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Engraving;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    public class SegmentStub : DataStub<ScoreSegment>
    {
        public override string ItemId => null;

        public TimeSignature TimeSignature { get; private set; }

        public KeySignature KeySignature { get; private set; }

        /// <summary>
        /// Milli-Beats
        /// </summary>
        public long DefaultNoteDuration { get; private set; }

        /// <summary>
        /// Milli-Beats
        /// </summary>
        public long BeatDuration { get; private set; }

        /// <summary>
        /// MilliBips
        /// </summary>
        public short Difficulty { get; private set; }

        /// <summary>
        /// MilliBips
        /// </summary>
        public short Popularity { get; private set; }

        public string Heading { get; private set; }

        public bool LineBreak { get; private set; }

        public StaffStub Primary { get; } = new StaffStub(ClefSign.Treble);
        public StaffStub Secondary { get; } = new StaffStub(ClefSign.Bass);
        
        private readonly List<ChunkStub> _chunks = new List<ChunkStub>();

        public long Divisions { get; private set; } = 4;

        /// <summary>
        /// A score should define these for both parts. They should be equal for both.
        /// </summary>
        public MeasureBarStyle MeasureEndStyle { get; set; } = MeasureBarStyle.Light;

        /// <summary>
        /// Defining default note duration is important if chunks are broken into measures by number and not by beats.
        /// </summary>
        public SegmentStub(int? defaultNoteDur = default, params ChunkStub[] chunkStubs)
        {
            // A null duration becomes 0, which leaves WithPattern free to infer one from the note
            // count.
            DefaultNoteDuration = defaultNoteDur.GetValueOrDefault();
            WithPattern(chunkStubs);
        }

        public SegmentStub(params ChunkStub[] chunkStubs)
        {
            WithPattern(chunkStubs);
        }

        public SegmentStub WithPopularity(double pct)
        {
            Popularity = Bips.FromFraction(pct);

            return this;
        }

        public SegmentStub WithBeamGroups(int size)
        {
            // Forward and reversed note lists are merged, and Union drops repeats, so a note in
            // both is grouped once. The whole staff's notes go to BeamGroup in one call, so groups
            // can run across chunk boundaries.
            var priAll = _chunks.SelectMany(c => c.PrimaryNotes).Union(_chunks.SelectMany(c => c.PrimaryNotesRev)).ToArray();

            ChunkStub.BeamGroup(size, priAll);

            var secAll = _chunks.SelectMany(c => c.SecondaryNotes).Union(_chunks.SelectMany(c => c.SecondaryNotesRev)).ToArray();

            ChunkStub.BeamGroup(size, secAll);

            return this;
        }

        public SegmentStub WithDifficultyFraction(double diff)
        {
            Difficulty = Bips.FromFraction(diff);

            return this;
        }

        public SegmentStub WithDifficulty(SkillLevel skill)
        {
            return WithDifficultyFraction(skill.ToDifficultyFraction());
        }

        public SegmentStub UseNoteDuration(long dur)
        {
            DefaultNoteDuration = dur;

            return this;
        }

        /// <summary>
        /// With Divisions 4: one note gives 16, two give 8, three or four give 4, and five or more
        /// give 2.
        /// </summary>
        public static long InferNoteDuration(int numNotes, long divisions)
        {
            if (numNotes <= 1) return 4 * divisions;
            if (numNotes == 2) return 2 * divisions;
            if (numNotes <= 4) return divisions;
            return divisions / 2;
        }

        public SegmentStub WithPattern(params ChunkStub[] chunks)
        {
            return WithPattern(chunks, false);
        }
        
        SegmentStub WithPattern(ChunkStub[] chunks, bool isContrary)
        {
            // Counts notes already added as well as the new ones, but the inferred duration is
            // only set while DefaultNoteDuration is still zero or less, so only the first call
            // that brings notes decides it.
            var numNotes = _chunks.Sum(c=>c.Size) + chunks.Sum(c=>c.Size);
            
            if (DefaultNoteDuration <= 0 && numNotes > 0)
            {
                DefaultNoteDuration = InferNoteDuration(numNotes, Divisions);
            }

            // The default duration must be settled before this loop, because AddChunk turns each
            // chunk into marks using it.
            foreach (var chunk in chunks)
            {
                AddChunk(chunk, isContrary);
            }

            return this;
        }

        /// <summary>
        /// Chunks are laid end to end. A chunk's BeatNumber is the segment's running BeatDuration
        /// before it is added, so it is relative to the segment start. Primary and secondary marks
        /// are paired by index, so the secondary array must be at least as long as the primary one.
        /// The chunk lasts as long as its longer hand: primary marks 4+4 and secondary 8+4 give 12.
        /// Each staff stub still sums only its own marks.
        /// </summary>
        void AddChunk(ChunkStub chunk, bool isContrary)
        {
            _chunks.Add(chunk);

            chunk.BeatNumber = BeatDuration;

            var pri = chunk.GetPrimaryMarks(DefaultNoteDuration);
            var sec = chunk.GetSecondaryMarks(DefaultNoteDuration, isContrary);

            for (var i = 0; i < pri.Length; i++)
            {
                AddMarks(chunk, pri[i], sec[i]);
            }

            var chunkDur = Math.Max(pri.Sum(p => p.Duration), sec.Sum(s => s.Duration));

            chunk.BeatDuration = chunkDur;
            BeatDuration += chunkDur;
        }

        /// <summary>
        /// A pitch that turns up in both hands is written once, on the primary staff. Duplicate
        /// pitches are compared by semitone number. The primary mark is always added whole. If any
        /// duplicate exists, the secondary mark is rebuilt from its pitched notes whose pitch is
        /// not among the duplicates.
        /// </summary>
        void AddMarks(ChunkStub chunk, IMarkStub primary, IMarkStub secondary)
        {
            var dupes = Notes.GetDuplicateNotes(primary.Notes.Union(secondary.Notes)).Where(n=>n.Pitch != null).Select(n=>n.Pitch.ToSemitoneNumber()).ToList();

            Primary.AddMarks(primary);

            foreach (var note in primary.Notes)
            {
                note.Chunk = chunk;
            }

            if (dupes.Any() == false)
            {
                Secondary.AddMarks(secondary);

                foreach (var note in secondary.Notes)
                {
                    note.Chunk = chunk;
                }
            }
            else
            {
                var distinctNotes = secondary.Notes.Where(n=>n.Pitch != null && dupes.Contains(n.Pitch.ToSemitoneNumber())==false).ToList();

                // The rebuilt mark lasts as long as its longest remaining note. If none remain, or
                // that is zero, it takes the first primary note's duration, so the hands stay
                // aligned. A mark with no notes is later written as a rest by
                // StaffStub.AddToStaff.
                var distDur = distinctNotes.Any() ? distinctNotes.SelectMany(r=>r.Notes).Max(r => r.Duration) : 0;
                Secondary.AddMarks(new MarkStub(distinctNotes.ToArray()).ForDuration(distDur > 0 ? distDur : primary.Notes.First().Duration));

                foreach (var note in distinctNotes)
                {
                    note.Chunk = chunk;
                }
            }
        }
        #region Create
        /// <summary>
        /// Only sets the closing bar style; the default combines the Light and LightSecond flags.
        /// </summary>
        public SegmentStub WithMeasureEnding(MeasureBarStyle style = MeasureBarStyle.Light | MeasureBarStyle.LightSecond)
        {
            MeasureEndStyle = style;

            return this;
        }

        /// <summary>
        /// Sets the ending style of the final measure; unless isRest, extends the last marks to fill it.
        /// </summary>
        public SegmentStub WithMeasureEnding(bool isRest, MeasureBarStyle style = MeasureBarStyle.Light | MeasureBarStyle.LightSecond)
        {
            if (Primary.BeatDuration != Secondary.BeatDuration)
            {
                throw new ArgumentException($"Measures have unequal durations {Primary.BeatDuration}/{Secondary.BeatDuration}");
            }

            var endDur = Math.Max(Primary.BeatDuration, Secondary.BeatDuration);
            // Without a time signature a measure is taken as 4 * Divisions, i.e. 16 with the
            // default Divisions of 4.
            var measDur = TimeSignature?.GetMeasureBeatDuration(Divisions) ?? (Divisions * 4);
            // With a measure of 16: an end beat of 36 leaves 36 % 16 = 4, so the remainder is 12.
            // An end of 32 gives 16, a full measure, which the next check treats as nothing to
            // fill.
            var measRem = measDur - endDur % measDur;

            if (measRem > 0 && measRem < measDur)
            {
                // Padding stretches the last mark on each staff and its running total by the
                // remainder. The rest case adds no mark and only logs the numbers.
                if (!isRest)
                {
                    var priLast = Primary.Marks.Last();

                    Primary.BeatDuration += measRem;
                    priLast.Duration += measRem;

                    var secLast = Secondary.Marks.Last();

                    Secondary.BeatDuration += measRem;
                    secLast.Duration += measRem;
                }
                else
                {
                    ZContexts.Information(ZEnv.Log, "DUR {d} MARK {m} REMAINDER {r}", endDur, Primary.Marks.Last().Duration, measRem);
                }
            }

            MeasureEndStyle = style;

            return this;
        }

        public SegmentStub WithLineBreak()
        {
            LineBreak = true;

            return this;
        }

        public SegmentStub WithHeading(string title)
        {
            Heading = title;

            return this;
        }

        public SegmentStub WithKeySignature(KeySignature key)
        {
            KeySignature = key;

            return this;
        }
        
        public SegmentStub WithTimeSignature(TimeSignature sig)
        {
            TimeSignature = sig;

            return this;
        }

        /// <summary>
        /// currentBeat is where the segment's marks start on both staves. The return value is the
        /// end beat of the last primary measure, which a caller can pass on as the next segment's
        /// start.
        /// </summary>
        public long AddToScore(ScorePart scorePart, ScorePartStub stub, long currentBeat)
        {
            var segment = ScoreSegment.ForScorePart(scorePart);

            if (Heading != null)
            {
                segment.Heading = Heading;

                WordsSpan.AddHeadingToScore(scorePart, currentBeat, Heading);
            }

            segment.Difficulty = Difficulty;
            segment.Popularity = Popularity;
            // Taken from the part before any marks are added, so it is the segment's absolute
            // start beat.
            segment.BeatNumber = scorePart.BeatDuration;

            // The segment begins at the index of the part's last existing measure, or 0 if there
            // is none. If that measure is already full, it begins at the next index.
            segment.MeasureStart = Math.Max(0, scorePart.PrimaryStaff.Measures.Count - 1);

            if (scorePart.PrimaryStaff.Measures.LastOrDefault()?.IsFull ?? false)
            {
                segment.MeasureStart += 1;
            }

            // Each staff returns the end beat of its final measure, not the sum of its marks, so
            // equal values mean both staves close at the same measure boundary.
            var priDur = Primary.AddToStaff(scorePart.PrimaryStaff, segment, stub, this, currentBeat);
            var secDur = Secondary.AddToStaff(scorePart.SecondaryStaff, segment, stub, this, currentBeat);

            if (priDur != secDur)
            {
                throw new ArgumentException($"Unequal staff lengths {priDur}/{secDur}");
            }

            var segDur = priDur;

            // Collects every mark on every staff of the part, earlier segments included; each
            // chord chunk below keeps only those inside its beat range.
            var scoreMarks = scorePart.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).ToList();

            // Only chunks that took up time get chord entries, and each of those must carry a
            // chord or this throws.
            var chordChunks = _chunks.Where(c => c.BeatDuration > 0).ToList();
            
            for (var i = 0; i < chordChunks.Count; i++)
            {
                var chunk = chordChunks[i];

                var chord = chunk.Chord ?? throw new ArgumentException($"Chunk {chunk.BeatNumber} has no chord");
                var chunkScore = segment.EnsureChunk(segment.BeatNumber + chunk.BeatNumber);

                if (i > 0)
                {
                    // The previous segment chunk runs up to where this one starts. For example,
                    // chunks ensured at beats 0 and 8 give the first a duration of 8.
                    segment.Chunks[i - 1].BeatDuration = chunkScore.BeatNumber - segment.Chunks[i - 1].BeatNumber;
                }

                chunkScore.Root = chord;
                chunkScore.Chord = chord;
                chunkScore.Bass = chunk.Bass;
            }

            // The last chunk stretches to the staves' end beat, which takes in any measure
            // padding. If no chunk had a positive duration, Last throws.
            segment.Chunks.Last().BeatDuration = (segDur - segment.Chunks.Last().BeatNumber);

            foreach (var chunk in segment.Chunks)
            {
                chunk.AddMarks(scoreMarks.Where(m=>chunk.ContainsBeatNumber(m)).ToArray());
                chunk.AssignPlayableHash();
            }
            
            // Measured from the part's total after the staves were written, rather than from the
            // stub's own BeatDuration.
            segment.BeatDuration = (scorePart.BeatDuration - segment.BeatNumber);

            segment.MeasureStop = Math.Max(segment.MeasureStart, scorePart.PrimaryStaff.Measures.Count - 1);

            // Only the part's final measure gets the closing bar style and optional line break, on
            // the primary staff and, if present, the secondary staff.
            scorePart.PrimaryStaff.Measures.Last().BarStyleRight = MeasureEndStyle;

            if (LineBreak)
            {
                scorePart.PrimaryStaff.Measures.Last().Flags |= MeasureFlag.NewLine;
            }

            if (scorePart.SecondaryStaff != null)
            {
                scorePart.SecondaryStaff.Measures.Last().BarStyleRight = MeasureEndStyle;

                if (LineBreak)
                {
                    scorePart.SecondaryStaff.Measures.Last().Flags |= MeasureFlag.NewLine;
                }
            }

            segment.AssignPlayableHash();
            
            scorePart.Segments.Add(segment);

            return priDur;
        }
        #endregion
    }
}
