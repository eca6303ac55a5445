using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Scales;

/// <summary>The steps of a scale, one bit each, so a chord can name the degrees it stacks on its root.</summary>
[Flags]
public enum ScaleDegree
{
    Tonic = 1 << 0,
    Supertonic = 1 << 1,
    Mediant = 1 << 2,
    Subdominant = 1 << 3,
    Dominant = 1 << 4,
    Submediant = 1 << 5,
    LeadingTone = 1 << 6
}

public static class ScaleDegrees
{
    /// <summary>Steps above the tonic: Tonic 0 … LeadingTone 6; with several bits, the lowest.</summary>
    public static int ToDegreeNumber(ScaleDegree degree) => System.Numerics.BitOperations.TrailingZeroCount((int)degree);

    /// <summary>The root with the key's scale notes that many steps above it: Mediant | Dominant on C in C major is C E G.</summary>
    public static MusicInterval ToChordInterval(this ScaleDegree degrees, NoteProperName root, KeySignature key)
    {
        var notes = key.Scale.Notes;
        var rootIdx = notes.IndexOf(root);
        var interval = MusicInterval.Unison;
        for (var d = 1; d < 7; d++)
        {
            if (!degrees.HasFlag((ScaleDegree)(1 << d))) continue;
            var semis = (int)NoteProperNames.ToNoteName(notes[(rootIdx + d) % 7]).Subtract(NoteProperNames.ToNoteName(root));
            interval |= MusicIntervals.SingleNotes[semis];
        }
        return interval;
    }
}
