using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;

namespace TuneLib;

/// <summary>The skill patterns there are to learn.</summary>
public class SkillsSeed
{
    /// <summary>
    /// Each chord of the key as an arpeggio up to the octave and back down: ids such as
    /// "C.Major.Major+0_4_7_12" and "C.Major.Major-12_7_4_0".
    /// </summary>
    public static List<SkillPattern> PatternsForKey(KeySignature key) =>
        MusicIntervals.ChordIntervals.Keys.SelectMany(interval =>
        {
            var up = interval.ToSemitones().Append(12).Select(s => s.ToString()).ToList();
            var id = $"{key.NoteName}.{key.Mode}.{interval}";
            return new[]
            {
                new SkillPattern { Id = $"{id}+{string.Join("_", up)}", Name = $"{key} {interval.GetIntervalName()} Asc", ChordInterval = interval },
                new SkillPattern { Id = $"{id}-{string.Join("_", up.AsEnumerable().Reverse())}", Name = $"{key} {interval.GetIntervalName()} Desc", ChordInterval = interval }
            };
        }).ToList();
}
