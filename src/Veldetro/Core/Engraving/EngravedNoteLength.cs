using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Engraving;

/// <summary>How a duration is written: the longest note value that fits, plus the dots that fill the rest.</summary>
public class EngravedNoteLength
{
    public BeatFragment BeatFragment { get; }
    public byte DotCount { get; }

    public EngravedNoteLength(long duration, long divisions)
    {
        BeatFragment = BeatFragments.FromMilliBeats(duration, divisions);
        var inc = (double)BeatFragments.GetMilliBeatCount(BeatFragment, divisions);
        var left = duration - inc;
        while (DotCount < 3 && inc / 2 > 0 && left >= inc / 2)
        {
            inc /= 2;
            left -= inc;
            DotCount++;
        }
    }
}
