using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores.Notations;

namespace Veldetro.Core.Skills.Techniques;

/// <summary>Which finger plays a note of an exercise.</summary>
public interface IFingeringPattern
{
    FingerNumber GetFinger(ScaleNote note, bool leftHand);
}

/// <summary>
/// The common piano scale fingering, by scale step: the right hand crosses its thumb under after
/// the third and seventh steps (1 2 3 1 2 3 4), the left hand after the fifth (1 4 3 2 1 3 2).
/// </summary>
public class ScaleFingering : IFingeringPattern
{
    private static readonly int[] Right = { 1, 2, 3, 1, 2, 3, 4 };
    private static readonly int[] Left = { 1, 4, 3, 2, 1, 3, 2 };

    public FingerNumber GetFinger(ScaleNote note, bool leftHand) =>
        note.IsRest || note.Degree < 0 ? FingerNumber.None : FingerNumbers.FromInts((leftHand ? Left : Right)[note.Degree]);
}
