using System;
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    /// <summary>
    /// A piano part made of segment stubs, written one after another on a treble and a bass
    /// staff, with its key, starting tempo and training plan.
    /// </summary>
    public class ScorePartStub
    {
        private KeySignature _key;
        private int _bpm = TuneEnv.BpmDefault;
        private SegmentStub[] _segments = Array.Empty<SegmentStub>();
        private Func<ScorePartTrainingPlan, ScorePartTrainingPlan> _trainingPlan;

        public ScorePartStub WithKeySignature(KeySignature key)
        {
            _key = key;
            return this;
        }

        public ScorePartStub WithStartingBpm(int bpm)
        {
            _bpm = bpm;
            return this;
        }

        /// <summary>The plan is built once the part's segments exist.</summary>
        public ScorePartStub WithTrainingPlan(Func<ScorePartTrainingPlan, ScorePartTrainingPlan> plan)
        {
            _trainingPlan = plan;
            return this;
        }

        public ScorePartStub WithSegment(params SegmentStub[] segments)
        {
            _segments = _segments.Concat(segments).ToArray();
            return this;
        }

        /// <summary>
        /// The part in the score; without a key of its own it takes the score's. Each segment
        /// starts where the one before ends, with its own divisions and, if given, key and metre.
        /// </summary>
        public ScorePart AddToScore(Score score, KeySignature scoreKey)
        {
            var part = score.CreatePart(InstrumentType.Piano);
            part.Staves.Add(part.CreateChildModelId<Staff, long>(0));
            part.Staves.Add(part.CreateChildModelId<Staff, long>(1));
            part.SetKeySignature(0, _key ?? scoreKey ?? new KeySignature());
            part.SetBpm(0, _bpm);
            long beat = 0;
            foreach (var segment in _segments)
            {
                part.SetDivisions(beat, segment.Divisions);
                if (segment.TimeSignature != null) part.SetTimeSignature(beat, segment.TimeSignature);
                if (segment.KeySignature != null) part.SetKeySignature(beat, segment.KeySignature);
                beat = segment.AddToScore(part, this, beat);
            }
            score.Parts.Add(part);
            if (_trainingPlan != null) part.TrainingPlan = _trainingPlan(score.Context.CreateModelId<ScorePartTrainingPlan>().BeginTraining(part));
            return part;
        }
    }
}
