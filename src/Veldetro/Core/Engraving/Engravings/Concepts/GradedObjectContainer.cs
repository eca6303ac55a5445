using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Engraving.Engravings.Concepts;

/// <summary>Holds the grade a drawn thing shows; each attempt puts its own grade in.</summary>
internal abstract class GradedObjectContainer
{
    public abstract GradedObject? GradedObject { get; }
}
