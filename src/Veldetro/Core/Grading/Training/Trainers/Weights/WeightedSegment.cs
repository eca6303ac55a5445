/*
 * A weighted playable that also exposes its playable as a ScoreSegment for callers that need
 * segment members.
 */
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Grading.Training.Trainers.Weights
{
    public class WeightedSegment : WeightedPlayable
    {
        public ScoreSegment Segment { get; }

        public WeightedSegment(IZContext context, ScoreSegment playable, IUserTrainingState state) :
            base(context, playable, state)
        {
            Segment = playable;
        }
    }
}
