namespace Veldetro.Core.Grading.Training.Trainers.Weights;

/// <summary>Something ranked for practice: the heavier, the sooner.</summary>
public interface IAmWeighted
{
    double Weight { get; }
}
