/*
 * Holds an optional graded mark and exposes it as the container's graded object.
 */
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Engraving.Engravings.Concepts;

internal class GradedMarkContainer : GradedObjectContainer
{
    public GradedMark? Grade { get; set; }

    public override GradedObject? GradedObject => Grade;
}
