/*
 * Generates piano scale exercise scores for each key signature and wraps them as a song stub under
 * the title "Scales". GetScale builds the note runs and passes them through CreatePivotPattern,
 * which makes each run go out and back. It then chunks the result into beamed groups and places it
 * in a part that carries the shared BPM and training plan from CreatePart and TrainScale. The
 * _spacings table picks which scale degrees are produced for each key, and the public query
 * methods stub those scores against Context and filter them by instrument.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Seeds.Stubs.Chunkers;

using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Techniques;

namespace Veldetro.Core.Songs.Seeds.Exercises
{
    public class ScalesSeed : ExerciseSeed
    {
        /// <summary>
        /// Starting tempo given to every part built by CreatePart.
        /// </summary>
        private const int ScaleBpm = 88;
        private const int Beams = 2;

        /// <summary>
        /// Each entry makes GetScalesForKeySignature produce one GetScale score, with the value
        /// used as that score's popularity; with only Tonic listed, each key gets a single scale
        /// exercise.
        /// </summary>
        private static readonly Dictionary<ScaleDegree, double> _spacings = new Dictionary<ScaleDegree, double>()
        {
            [ScaleDegree.Tonic] = 1.0
        };

        /// <summary>
        /// Builds the title as note, mode and a label picked from the degree number, e.g. degree
        /// number 2 gives "C Major Thirds" for a C major key. Numbers outside 1 to 6 keep the label
        /// "Scale".
        /// </summary>
        private static string GetScaleName(KeySignature key, ScaleDegree degree)
        {
            var degreeName = "Scale";
            var degreeNum = ScaleDegrees.ToDegreeNumber(degree);
            if (degreeNum == 1) degreeName = "Seconds";
            if (degreeNum == 2) degreeName = "Thirds";
            if (degreeNum == 3) degreeName = "Fourths";
            if (degreeNum == 4) degreeName = "Fifths";
            if (degreeNum == 5) degreeName = "Sixths";
            if (degreeNum == 6) degreeName = "Sevenths";

            return $"{key.NoteName.ToString()} {key.Mode} {degreeName}";
        }

        /// <summary>
        /// Turns a note run into a there-and-back pattern of one-note chunks for two parallel
        /// voices obtained from ChunkStub.GetPrimarySecondary. Reversing first makes a descending
        /// run start from its top note.
        /// </summary>
        private static ChunkStub CreatePivotPattern(ScaleNote[] notes, bool desc, bool contrary, IFingeringPattern fingering, int? dur = null, int octaveOffset = -2, int spacing = 0, ushort? octaveNum = null)
        {
            if (desc)
            {
                notes = notes.Reverse().ToArray();
            }
            var (primary, secondary) = ChunkStub.GetPrimarySecondary(notes, desc, contrary, octaveOffset, spacing);
            var primaries = primary.Select(n => new[] { n }).ToArray();
            var secondaries = secondary.Select(n => new[] { n }).ToArray();
            // A single note has no turning point, so it gets no first or final marks and no return
            // leg.
            if (primary.Length > 1)
            {
                primaries.First().First().IsFirstNote = true;
                secondaries.First().First().IsFirstNote = true;
                primaries.Last().First().IsFinalNote = true;
                secondaries.Last().First().IsFinalNote = true;
                // The return leg walks the run backwards and skips the turning note so it is not
                // played twice: an 8-note run becomes 8 + 7 = 15 chunks. Each wrapper array is new
                // and arrays compare by reference, so Union keeps every entry. The notes are
                // cloned so that the first and final flags set above do not show on the return
                // leg.
                primaries = primaries.Union(primary.Reverse().Skip(1).Select(n => new[] { n.Clone() })).ToArray();
                secondaries = secondaries.Union(secondary.Reverse().Skip(1).Select(n => new[] { n.Clone() })).ToArray();
            }
            return new ChunkStub(primaries, secondaries, fingering, dur, octaveNum);
        }

        /// <summary>
        /// Steps run in this order: introduce every segment at LowerIntermediate, then train to
        /// Intermediate, then to UpperIntermediate. Only segments with BeatNumber 0 get the
        /// separate left-hand and right-hand intro levels.
        /// </summary>
        private ScorePartTrainingPlan TrainScale(ScorePartTrainingPlan p)
        {
            return p
                .IntroduceEachSegmentToLevel(SkillLevel.LowerIntermediate, (ScoreSegment seg) => seg.BeatNumber == 0 ? SkillLevels.LeftRightHandIntros : new SkillLevel[0])
                .TrainEachSegmentTo(SkillLevel.Intermediate)
                .TrainEachSegmentTo(SkillLevel.UpperIntermediate);
        }

        private ScorePartStub CreatePart(KeySignature key)
        {
            return new ScorePartStub()
                .WithKeySignature(key)
                .WithTrainingPlan(TrainScale)
                .WithStartingBpm(ScaleBpm);
        }

        /// <summary>
        /// The score is built lazily by the factory given to GetOrCreateScore, keyed by the title
        /// from GetScaleName. The subtitle argument is null.
        /// </summary>
        public ScoreStub GetScale(KeySignature key, ScaleDegree degree, double popularity = 1)
        {
            var title = GetScaleName(key, degree);

            return GetOrCreateScore(title, null, (string title, string subtitle) => {
                var degreeNum = ScaleDegrees.ToDegreeNumber(degree);
                var singleOct = new List<ScaleNote>();
                // 8 notes, one octave from tonic to tonic: for i = 7 the index wraps to note 0 and
                // the octave is floor(7 / 7) = 1.
                for (uint i = 0; i < 1 * 7 + 1; i++)
                {
                    singleOct.Add(new ScaleNote(key, key.Scale.Notes[(int)(i % key.Scale.Notes.Count)], (short)Math.Floor(i / 7.0), false));
                }
                var ascending = new List<ScaleNote>();
                // 15 notes across two octaves, with the last note i = 14 landing in octave 2.
                for (uint i = 0; i < 2 * 7 + 1; i++)
                {
                    ascending.Add(new ScaleNote(key, key.Scale.Notes[(int)(i % key.Scale.Notes.Count)], (short)Math.Floor(i / 7.0), false));
                }
                // Sixths are made negative, so the octave lowering below applies only to degree
                // numbers 1 to 4 and 6.
                if (degreeNum == 5) degreeNum *= -1;
                var baseDifficulty = degreeNum == 0 ? 0 : 0.25;
                // Both group-size lists add up to 28 and read the same backwards. The down list is
                // the up list with 3s and 4s swapped.
                var upGroups = new ChunkByMarkCount(key, new int[] { 4, 3, 4, 3, 3, 4, 3, 4 });
                var downGroups = new ChunkByMarkCount(key, new int[] { 3, 4, 3, 4, 4, 3, 4, 3 });
                int spacing = degreeNum == 0 ? -2 : 0;
                var fingering = key.Scale.Fingerings;
                short octaveOffset = 0;
                // With octaveOffset 0, any positive degree number starts one octave below
                // Octave.Middle, and degree 0 or the negated sixth starts at Octave.Middle.
                ushort ocNum = (ushort)(Octave.Middle.Number + octaveOffset - (degreeNum > 0 ? 1 : 0));
                // Arguments go by position, so the local spacing is passed as CreatePivotPattern's
                // octaveOffset and degreeNum as its spacing. The contrary sections use the
                // opposite group list to their direction.
                var segments = new List<SegmentStub>
                {
                    new SegmentStub()
                        .WithPattern(CreatePivotPattern(singleOct.ToArray(), false, false, fingering, null, spacing, degreeNum, ocNum).CreateGroups(upGroups))
                        .WithMeasureEnding(false, MeasureBarStyle.LightLight)
                        .WithHeading("Single Octave")
                        .WithBeamGroups(Beams)
                        .WithLineBreak(),
                    new SegmentStub()
                        .WithPattern(CreatePivotPattern(ascending.ToArray(), false, false, fingering, null, spacing, degreeNum, ocNum).CreateGroups(upGroups))
                        .WithMeasureEnding(false, MeasureBarStyle.LightLight)
                        .WithHeading("Ascending Section")
                        .WithBeamGroups(Beams)
                        .WithLineBreak(),
                    new SegmentStub()
                        .WithPattern(CreatePivotPattern(ascending.ToArray(), true, false, fingering, null, spacing, degreeNum, ocNum).CreateGroups(downGroups))
                        .WithMeasureEnding(false, MeasureBarStyle.LightLight)
                        .WithHeading("Descending Section")
                        .WithBeamGroups(Beams)
                        .WithLineBreak(),
                    new SegmentStub()
                        .WithPattern(CreatePivotPattern(ascending.ToArray(), false, true, fingering, null, spacing, degreeNum, ocNum).CreateGroups(downGroups))
                        .WithMeasureEnding(false, MeasureBarStyle.LightLight)
                        .WithHeading("Contrary Ascending Section")
                        .WithBeamGroups(Beams)
                        .WithLineBreak(),
                    new SegmentStub()
                        .WithPattern(CreatePivotPattern(ascending.ToArray(), true, true, fingering, null, spacing, degreeNum, ocNum).CreateGroups(upGroups))
                        .WithMeasureEnding(false, MeasureBarStyle.LightLight)
                        .WithHeading("Contrary Descending Section")
                        .WithBeamGroups(Beams)
                        .WithLineBreak(),
                };
                // Difficulty rises by 0.01 per segment in list order: tonic scales get 0 to 0.04
                // and other degrees get 0.25 to 0.29. All segments share the same popularity.
                var part = CreatePart(key)
                    .WithSegment(segments
                        .Select((s, i) => s.WithDifficultyFraction(baseDifficulty + i * 0.01).WithPopularity(popularity))
                        .ToArray());
                return CreateScore(title, key, new[] { part }).WithSubtitle(subtitle, 0);
            });
        }

        /// <summary>
        /// Builds one triad on each of the seven scale degrees, going up and then back down. Index
        /// 6 down to 0 gives the same chords in reverse order.
        /// </summary>
        public ScoreStub GetChordScale(KeySignature key, ScaleDegree chordInterval = ScaleDegree.Mediant | ScaleDegree.Dominant)
        {
            return GetOrCreateScore($"{key.NoteName.ToString()} {key.Mode} Triads", null, (string title, string subtitle) => {
                var ascending = new List<ChunkStub>();
                for (int i = 0; i < 7; i++)
                {
                    var root = key.Scale.Notes[i % key.Scale.Notes.Count];
                    ascending.Add(ChunkStub.ForChord(new KeyedChord(root, chordInterval, key, 0), 4, -2));
                }
                var descending = new List<ChunkStub>();
                for (int i = 6; i >= 0; i--)
                {
                    var root = key.Scale.Notes[i % key.Scale.Notes.Count];
                    descending.Add(ChunkStub.ForChord(new KeyedChord(root, chordInterval, key, 0), 4, -2));
                }
                var part = CreatePart(key)
                    .WithSegment(new[]
                    {
                        new SegmentStub(ascending.ToArray())
                            .WithMeasureEnding(false, MeasureBarStyle.LightLight)
                            .WithDifficulty(SkillLevel.LowerIntermediate)
                            .WithPopularity(0.8)
                            .WithHeading("Ascending Section")
                            .WithLineBreak(),
                        new SegmentStub(descending.ToArray())
                            .WithMeasureEnding(false, MeasureBarStyle.LightLight)
                            .WithDifficulty(SkillLevel.LowerIntermediate)
                            .WithPopularity(0.8)
                            .WithHeading("Descending Section"),
                    });
                return CreateScore(title, key, new[] { part }).WithSubtitle(subtitle, 1);
            });
        }

        /// <summary>
        /// Puts every semitone whose flag is set in the interval into a single chunk group and
        /// plays it as a pivot pattern. The key appears only in the subtitle, and the caller picks
        /// the movement number.
        /// </summary>
        private ScoreStub GetInterval(KeySignature key, MusicInterval interval, double popularity, ushort movement)
        {
            var title = $"{key.Mode} {IntervalNames.GetIntervalName(interval)}";

            return GetOrCreateScore(title, $"in {key.NoteName.ToString()}", (title, subtitle) => {
                var singleOct = new List<ScaleNote>();
                for (int i = 0; i < MusicIntervals.SingleNotes.Count; i++)
                {
                    var ival = MusicIntervals.SingleNotes[i];
                    if (interval.HasFlag(ival))
                    {
                        // Indexes past 11 move into the next octave: i = 12 gives SemitoneNotes[0]
                        // in octave 1.
                        singleOct.Add(new ScaleNote(key, key.Scale.SemitoneNotes[i % 12], (short)Math.Floor(i / 12.0), false));
                    }
                }
                var upGroups = new ChunkByMarkCount(key, new int[] { singleOct.Count });
                var part = CreatePart(key)
                    .WithSegment(new[]
                    {
                        new SegmentStub()
                            .WithPattern(CreatePivotPattern(singleOct.ToArray(), false, false, key.Scale.Fingerings)
                                .CreateGroups(upGroups))
                            .WithMeasureEnding(false, MeasureBarStyle.LightLight)
                            .WithHeading(IntervalNames.GetIntervalName(interval) + " Section")
                    });
                return CreateScore(title, key, new[] { part }).WithSubtitle(subtitle, movement);
            });
        }

        /// <summary>
        /// A null key stands for every key that CircleOfFifths.GetKeySignatures(true) returns,
        /// reached by calling this method again for each one.
        /// </summary>
        private List<ScoreStub> GetScalesForKeySignature(KeySignature key)
        {
            if (key == null)
            {
                return CircleOfFifths.GetKeySignatures(true)
                    .SelectMany(GetScalesForKeySignature).ToList();
            }
            return _spacings
                .Select(s => GetScale(key, s.Key, s.Value)).ToList();
        }

        /// <summary>
        /// Each stub is turned into a score with Context. A score is kept only when all of its
        /// parts use the instrument, and a score with no parts also passes.
        /// </summary>
        public List<Score> GetKeySignatureScores(KeySignature key, InstrumentType instrument = InstrumentType.Piano)
        {
            return GetScalesForKeySignature(key)
                .Select(s => s.Stub(Context))
                .Where(s => s.Parts.All(p => p.Instrument == instrument)).ToList();
        }

        /// <summary>
        /// Unlike GetKeySignatureScores, this filters each part on its own, so a score with mixed
        /// instruments still gives its matching parts.
        /// </summary>
        public List<ScorePart> GetKeySignatureExerciseParts(KeySignature key, InstrumentType instrument = InstrumentType.Piano)
        {
            return GetScalesForKeySignature(key)
                .Select(s => s.Stub(Context))
                .SelectMany(s => s.Parts)
                .Where(p => p.Instrument == instrument).ToList();
        }

        public List<IAmPlayable> GetKeySignatureExercisePlayables(KeySignature key, InstrumentType instrument = InstrumentType.Piano)
        {
            return GetKeySignatureExerciseParts(key, instrument)
                .SelectMany(p => p.Segments).Cast<IAmPlayable>().ToList();
        }

        /// <summary>
        /// The score list is built inside the factory passed to SongStub, once for every root note
        /// of every mode, rather than when the stub itself is created.
        /// </summary>
        private SongStub CreateScaleStub()
        {
            return new SongStub(Classification
                , "Scales"
                , () => CircleOfFifths.Modes
                .SelectMany(m => CircleOfFifths.GetRootNotes(m, true)
                    .SelectMany(root => GetScalesForKeySignature(new KeySignature(root, m)))
                    .ToArray())
                .ToArray());
        }

        protected override List<SongStub> CreateSongStubs()
        {
            return new List<SongStub>()
            {
                CreateScaleStub()
            };
        }
    }
}
