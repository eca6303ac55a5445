/*
 * Represents a stored span of a score part, with its beat and measure range, divided into
 * ScoreChunks that each hold the marks and harmony for a stretch of beats. During import,
 * ForScorePart creates the segment and AddMarks is then fed one beat at a time. AddMarks opens
 * chunks and applies the import's chord events through HandleChunkEvent, keeping the latest chord
 * in _lastChord so that chunks EnsureChunk creates later inherit it. SetEndBeat closes the span,
 * NormalizeChunks redistributes marks and drops empty chunks, and AssignParents relinks chunks
 * after loading.
 */
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Veldetro.Core.Api;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores.Segmentation
{
    /// <summary>
    ///     A conceptual group of contiguous notes within a staff (i.e., a melody, riff, etc.)
    /// </summary>
    [ApiDocs]
    [ApiIndex(nameof(ScorePartId), nameof(ScorePartScoreId))]
    [Table("ScoreSegments")]
    [ApiIndex(nameof(PlayableIndex))]
    [ApiIndex(nameof(Slug))]
    public class ScoreSegment : ModelId, IAmPlayable, IBeatSpan, IAutoUpdate, IUrlSlug
    {
        public const int MaxSlugLength = 128;
        
        /// <summary>
        /// Position within the score part, set by ForScorePart and not stored; it determines
        /// PlayableIndex when saving.
        /// </summary>
        [NotMapped]
        [OutputIgnore]
        public int SegmentIdx { get; set; }

        [MaxLength(16)]
        public string? ScorePartId { get; set; }
        
        [JsonIgnore]
        public ScorePart? ScorePart { get; set; }

        public ScorePart PracticeScorePart => ScorePart!;
   
        /// <summary>
        ///     [DB] topmost score ID
        /// </summary>
        [ApiDocs]
        [Column("ScoreId")]
        [MaxLength(MaxSlugLength)]
        public string? ScorePartScoreId { get; set; }

        [JsonIgnore]
        public Score? ScorePartScore { get; set; }

        [MaxLength(MaxSlugLength)]
        public string Slug { get; set; } = string.Empty;

        [ApiDocs("Verse, chorus, bridge, etc.")] public SongSection Section { get; set; } = SongSection.Melody;

        /// <summary>
        ///     Arbitrary title for section, i.e., naming parts of exercises
        /// </summary>
        [ApiDocs]
        [MaxLength(255)]
        public string? Heading { get; set; }

        /// <summary>
        /// Falls back to a title built from Section when no Heading is set, unlike PlayableHeading,
        /// which uses the raw enum name.
        /// </summary>
        public string DisplayHeading => Heading ?? StringUtils.ToProperTitle(Section);
        
        public long BeatNumber { get; set; }

        public long BeatDuration { get; set; }

        /// <summary>
        ///     Nonzero value adds to the chance this segment will be selected for random practice
        /// </summary>
        [ApiDocs]
        public short Popularity { get; set; }
        
        /// <summary>
        ///     Maps onto SkillLevel based selection, esp. when choosing exercises/segments to practice
        /// </summary>
        [ApiDocs]
        public short Difficulty { get; set; }

        /// <summary>
        ///     [DB] the first measure to be graded
        /// </summary>
        [ApiDocs]
        public long MeasureStart { get; set; }

        /// <summary>
        ///     [DB] the last measure to be graded
        /// </summary>
        [ApiDocs]
        public long MeasureStop { get; set; } = int.MaxValue;

        /// <summary>
        /// Loads the chunks whose SegmentId equals this segment's Id, which must already be set.
        /// </summary>
        [ApiDocs("Get all versions of song")]
        [ApiFormat(nameof(Score))]
        public Task<ScoreChunk[]> GetChunks() => ResolveArray<ScoreChunk>(Id!, nameof(Chunks), nameof(ScoreChunk.SegmentId));

        public List<ScoreChunk> Chunks { get; set; } = new List<ScoreChunk>();

        [NotMapped] public List<Mark> Marks => Chunks.SelectMany(c => c.Marks).ToList();

        /// <summary>
        /// Beats already passed to AddMarks, so the same beat cannot be added twice; held only in
        /// memory.
        /// </summary>
        private HashSet<long> _beats = new HashSet<long>();

        public long PlayableIndex { get; set; }

        [JsonIgnore] public string? PlayableId => Id;

        [JsonIgnore] public int ChunkCount => Chunks.Count;

        public void OnSavingData(DataState state)
        {
            AssignPlayableHash();
        }

        /// <summary>
        /// Maps position to a negative index: SegmentIdx 0 gives -1 and 2 gives -3. A negative
        /// SegmentIdx throws instead.
        /// </summary>
        internal bool AssignPlayableHash()
        {
            if (SegmentIdx < 0)
            {
                throw new SystemException("Invalid segment id: " + Id);
            }

            PlayableIndex = -(SegmentIdx + 1);
            
            return true;
        }

        [NotMapped]
        [JsonIgnore]
        public List<KeySignature> PracticeKeySignatures => ScorePart!.GetKeySignatures(this.GetBeatRange());

        public string PlayableHeading => Heading ?? Section.ToString();

        [JsonIgnore] public MeasureRange MeasureRange => new MeasureRange(MeasureStart, MeasureStop);

        public override string ToString() =>
            $"<Seg {ScorePartId}-{ScorePartScoreId}:[{MeasureStart}-{MeasureStop}]{this.GetBeatRange()} />";

        /// <summary>
        /// Returns the chunk that starts exactly at beatNumber if there is one. Otherwise it
        /// creates a chunk whose id comes from the beat and seeds its harmony from _lastChord. The
        /// previous last chunk's duration is set to reach the new start (last at 8, new at 12 gives
        /// 4), so beats are expected in increasing order.
        /// </summary>
        public ScoreChunk EnsureChunk(long beatNumber)
        {
            var extant = Chunks.FirstOrDefault(c => c.BeatNumber == beatNumber);
            if (extant != null)
            {
                return extant;
            }

            var last = Chunks.LastOrDefault();

            // new chunk
            var chunk = CreateChildModelId<ScoreChunk, string>(beatNumber.ToString());
            chunk.BeatNumber = beatNumber;
            chunk.Segment = this;
            chunk.SegmentId = Id;
            
            if (_lastChord != null)
            {
                chunk.Root = (_lastChord.Root!);
                chunk.Bass = (_lastChord.Bass!);
                chunk.HarmonicAlterations = _lastChord.HarmonicAlterations.ToList();
            }

            if (last != null)
            {
                last.BeatDuration = beatNumber - last.BeatNumber;
            }
            
            Chunks.Add(chunk);

            return chunk;
        }

        /// <summary>
        /// The index and id suffix come from the current count of scorePart.Segments, and the
        /// segment is not added to that list here. Each new segment must be added before the next
        /// is created, or both would share an id.
        /// </summary>
        public static ScoreSegment ForScorePart(ScorePart scorePart) => new ScoreSegment
        {
            Context = scorePart.Context,
            Id = CreateChildId(
                scorePart.GetScoreUuid()!,
                scorePart.Segments.Count.ToString()
            ),
            SegmentIdx = scorePart.Segments.Count,
            ScorePart = scorePart,
            ScorePartId = scorePart.Id,
            ScorePartScore = scorePart.Score,
            ScorePartScoreId = scorePart.Score.Id,
        };

        private void ReChunk()
        {
            for (var cIdx = 0; cIdx < Chunks.Count; cIdx++)
            {
                var c = Chunks[cIdx];
                var chords = ScorePatternMatcher.GroupMarksByChord(ScorePart!, c.Marks.ToArray());

                for (var ci = 0; ci < chords.Count; ci++)
                {
                    var ch = chords[ci];
                    var chBeatNumber = ch.Marks.Min(m => m.BeatNumber);
                    var chBeatMax = ch.Marks.Max(m => m.BeatNumber);

                    // A chord group whose marks all fall on one beat is appended to the chunk
                    // being scanned.
                    if (chBeatMax <= chBeatNumber)
                    {
                        Chunks[cIdx].Marks.AddRange(ch.Marks);
                    }
                    else
                    {
                        // The first group spanning several beats replaces the scanned chunk's
                        // marks. Later groups go into a chunk starting at the group's first beat,
                        // which takes the group's chord as its root.
                        if (ci > 0)
                        {
                            c = EnsureChunk(chBeatNumber);
                            Chunks.Insert(++cIdx, c);
                        }
                        else
                        {
                            c.Marks.Clear();
                        }

                        c.Marks.AddRange(ch.Marks);
                        c.Root = ch.Chord!;
                    }
                }
            }
        }

        /// <summary>
        /// Last chord seen in a chunk event; it carries across chunks, so each chunk created
        /// afterwards starts with that harmony until another chord event arrives.
        /// </summary>
        private KeyedHarmony? _lastChord;

        /// <summary>
        /// A chunk that holds marks, all before the event's beat, is closed by opening a new chunk
        /// at the event beat; an empty chunk is reused instead. A chord on the event then
        /// overwrites the chunk's harmony.
        /// </summary>
        private ScoreChunk HandleChunkEvent(ScoreChunk chunk, ChunkEvent chunkEvent)
        {
            if (chunk.Marks.Any() && chunk.Marks.All(m => m.BeatNumber < chunkEvent.BeatNumber))
            {
                // last chunk full
                chunk = EnsureChunk(chunkEvent.BeatNumber);
            }

            if (chunkEvent.Chord != null)
            {
                _lastChord = chunkEvent.Chord;

                chunk.Root = _lastChord.Root;
                chunk.Bass = _lastChord.Bass;
                chunk.HarmonicAlterations = _lastChord.HarmonicAlterations.ToList();
            }

            return chunk;
        }

        /// <summary>
        /// Needs at least one chunk. With BeatNumber 0 and beat 32 the segment spans 32 beats, and
        /// a last chunk starting at 24 gets 8.
        /// </summary>
        internal void SetEndBeat(long beat)
        {
            BeatDuration = beat - BeatNumber;
            Chunks.Last().BeatDuration = beat - Chunks.Last().BeatNumber;
        }

        /// <summary>
        /// Marks must be non-empty and share one beat, and each beat may be added only once per
        /// segment.
        /// </summary>
        internal void AddMarks(ScoreImport import, params Mark[] marks)
        {
            var lastChunk = Chunks.LastOrDefault();
            var beat = marks.First().BeatNumber;

            if (marks.Any(m => m.BeatNumber != beat))
            {
                throw new SystemException("Beat mismatch");
            }

            if (!_beats.Add(beat))
            {
                throw new SystemException($"Double add {beat}");
            }

            // On the first call lastBeat is one before the current beat, so only events at exactly
            // this beat apply. Later calls apply every event after the last chunk's end, up to
            // this beat.
            var lastBeat = lastChunk != null ? lastChunk.GetBeatEndNumber() : beat - 1;

            // mark start
            if (lastChunk == null)
            {
                // The first marks set both measure bounds to their lowest measure, replacing the
                // int.MaxValue default, and open the first chunk.
                MeasureStart = MeasureStop = marks.Min(m => m.MeasureId);
                lastChunk = EnsureChunk(beat);
            }             

            foreach (var chunkEvent  in import.ChunkEvents
                         .Where(e => e.BeatNumber > lastBeat && e.BeatNumber <= beat)
                         .ToList()
                     )
            {
                // handle chunk events
                lastChunk = HandleChunkEvent(lastChunk, chunkEvent);
            }

            // A full chunk is replaced by the chunk at this beat, which may be one just opened by
            // a chunk event.
            if (lastChunk.IsFull)
            {
                // need new chunk
                lastChunk = EnsureChunk(beat);
            }

            // mark end
            MeasureStop = Math.Max(MeasureStop, marks.Max(m => m.MeasureId));
            // BeatDuration only grows: with BeatNumber 0, a mark at beat 12 makes it at least 12.
            BeatDuration = Math.Max(BeatDuration, beat - BeatNumber);

            if (marks.Any(m => m.BeatNumber != beat))
            {
                throw new ArgumentException("Beat mismatch");
            }

            foreach (var m in marks)
            {
                lastChunk.Marks!.Add(m);

                // A mark may belong to only one chunk; one that already carries a ChunkId raises
                // an exception.
                if (!string.IsNullOrWhiteSpace(m.ChunkId))
                {
                    throw new SystemException("Mark double-chunk");
                }

                m.Chunk = lastChunk;
                m.ChunkId = lastChunk.Id;
            }
        }

        /// <summary>
        /// Expects marks sorted by beat and lying within the segment. The chunk index only moves
        /// forward, and running past the last chunk throws.
        /// </summary>
        internal void NormalizeChunks(List<Mark> marks)
        {
            // sort chunks
            Chunks.Sort(
                (a, b) => a.BeatNumber.CompareTo(b.BeatNumber)
            );

            // The first chunk is moved to the segment's own start beat, so the chunks cover the
            // segment from its first beat.
            if (Chunks.First().BeatNumber != BeatNumber)
            {
                Chunks.First().BeatNumber = BeatNumber;
            }

            // Fix durations
            for (int i = 1; i < Chunks.Count; i++)
            {
                // Each chunk lasts until the next one begins. Chunks at 0, 4 and 8 in a segment
                // ending at 16 get durations 4, 4 and 8, the last set by the following step.
                Chunks[i - 1].BeatDuration = Chunks[i].BeatNumber - Chunks[i - 1].BeatNumber;
            }

            Chunks.Last().BeatDuration = this.GetBeatEndNumber() - Chunks.Last().BeatNumber;

            var currentChunk = 0;
            var curChunks = new List<ScoreChunk>();

            foreach (var m in marks)
            {
                while (!Chunks[currentChunk].ContainsBeatNumber(m.BeatNumber))
                {
                    // Chunks passed over that hold marks are kept. An empty one is absorbed by
                    // stretching the previously kept chunk to the empty chunk's end.
                    if (Chunks[currentChunk].Marks.Any()) 
                    {
                        curChunks.Add(Chunks[currentChunk]);   
                    }
                    else
                    {
                        curChunks.Last().BeatDuration = Chunks[currentChunk].GetBeatEndNumber() - curChunks.Last().BeatNumber;
                    }
             
                    currentChunk++;

                    if (currentChunk >= Chunks.Count)
                    {
                        throw new SystemException("[CHUNK] out of range");
                    }
                }

                Chunks[currentChunk].AddMarks(m);
            }

            // The chunk holding the last mark is reached but never passed, so it is kept here.
            if (currentChunk < Chunks.Count && !curChunks.Contains(Chunks[currentChunk]) && Chunks[currentChunk].Marks.Any())
            {
                curChunks.Add(Chunks[currentChunk]);
            }

            // The last kept chunk is stretched to the segment end, absorbing any trailing empty
            // chunks, before the kept list replaces Chunks.
            curChunks.Last().BeatDuration = this.GetBeatEndNumber() - curChunks.Last().BeatNumber;

            Chunks = curChunks;
        }

        /// <summary>
        /// Relinks each chunk to this segment and lets it attach its marks from the full list, then
        /// orders the chunks by start beat.
        /// </summary>
        internal void AssignParents(List<Mark> allMarks)
        {
            foreach (var chunk in Chunks)
            {
                chunk.Segment = this;
                chunk.SegmentId = Id;
                chunk.AssignParents(allMarks);
            }

            Chunks.Sort(
                (a, b) => a.BeatNumber.CompareTo(b.BeatNumber)
            );
        }

        /// <summary>
        /// Runs Validate on every chunk instead of stopping at the first failure, and returns false
        /// if any fails.
        /// </summary>
        internal bool Validate()
        {
            var res = true;

            foreach (var c in Chunks)
            {
                if (!c.Validate())
                {
                    res = false;
                }
            }

            return res;
        }
    }
}
