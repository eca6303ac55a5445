using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;

namespace Veldetro.Core.Time;

/// <summary>The time map of a part: beats to seconds and back through its tempo changes.</summary>
public static class BeatToTime
{
    /// <summary>The last change at or before the beat; before the first change, the first.</summary>
    public static ScoreTempo GetTempoAtBeatNumber(ScorePart part, long beat)
    {
        var tempos = part.Tempos;
        if (tempos.Count == 0) tempos.Add(new ScoreTempo());
        return tempos.LastOrDefault(t => t.BeatNumber <= beat) ?? tempos[0];
    }

    /// <summary>Seconds from beat 0; a beat before it (a count-in) goes at the opening tempo.</summary>
    public static decimal GetTimeOfBeatNumber(ScorePart part, long beat)
    {
        if (beat < 0) return GetTempoAtBeatNumber(part, 0).GetTimeDuration(beat);
        var seconds = 0m;
        for (var i = 0; i < part.Tempos.Count && part.Tempos[i].BeatNumber < beat; i++)
        {
            var next = i + 1 < part.Tempos.Count ? Math.Min(part.Tempos[i + 1].BeatNumber, beat) : beat;
            seconds += part.Tempos[i].GetTimeDuration(next - Math.Max(0, part.Tempos[i].BeatNumber));
        }
        return seconds;
    }

    public static long GetBeatAtTime(ScorePart part, decimal seconds)
    {
        GetTempoAtBeatNumber(part, 0);
        var at = 0m;
        for (var i = 0; i < part.Tempos.Count; i++)
        {
            var tempo = part.Tempos[i];
            var start = Math.Max(0, tempo.BeatNumber);
            if (i + 1 < part.Tempos.Count)
            {
                var span = tempo.GetTimeDuration(part.Tempos[i + 1].BeatNumber - start);
                if (seconds < at + span) return start + tempo.GetBeatDuration(seconds - at);
                at += span;
            }
            else return start + tempo.GetBeatDuration(seconds - at);
        }
        return 0;
    }
}
