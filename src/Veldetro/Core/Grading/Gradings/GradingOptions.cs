using System.Text.Json.Serialization;
using IZ.Core.Utils;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings;

/// <summary>What one attempt grades: a playable's beats and measures, at a skill level and speed, on one staff or all.</summary>
public class GradingOptions
{
    public SkillLevel Skill { get; set; }

    /// <summary>Percent of the score's tempo; 0 or less waits for the player at each note.</summary>
    public int Speed { get; set; }

    public long? Staff { get; set; }
    public long BeatStart { get; set; }
    public long BeatStop { get; set; }
    public long MeasureStart { get; set; }
    public long MeasureStop { get; set; }
    public long PlayableIndex { get; set; }
    public GradingGroup Focus { get; set; }
    public int RetryAttempt { get; set; }
    /// <summary>Which time round a drill-down plays its measures (from 0); null for other attempts.</summary>
    public int? DrillDownAttempt { get; set; }
    /// <summary>For a drill-down, the attempt that goes on with the section afterwards.</summary>
    public GradingOptions ResumeOptions { get; set; }
    /// <summary>The attempt that goes on with the section after a drill-down.</summary>
    public bool IsDrillDownResume { get; set; }

    [JsonIgnore] public IAmPlayable Playable { get; set; }

    /// <summary>Set while an attempt is graded again from its recorded notes.</summary>
    [JsonIgnore] public bool IsServerRecreation { get; set; }

    public bool WaitForMe => Speed <= 0;
    public decimal TempoMultiplier => WaitForMe ? 1 : Speed / 100M;

    /// <summary>Points grow by a quarter for each level above total beginner.</summary>
    public double DifficultyMult => 1 + 0.25 * Math.Max(0, (int)Skill);

    public BeatRange BeatRange => new(BeatStart, BeatStop);
    public MeasureRange MeasureRange => new(MeasureStart, MeasureStop);

    public string SectionHeadingText => Playable switch
    {
        ScoreSegment s => s.DisplayHeading,
        ScoreChunk => $"Measure {MeasureStart + 1}",
        _ => "Whole piece",
    };

    public string GetAttemptText(string reason) =>
        $"{reason}: {StringUtils.ToProperTitle(Skill)}" + (WaitForMe ? "" : $" at {Speed}%");

    public GradingOptions CloneOptions() => (GradingOptions)MemberwiseClone();

    /// <summary>
    /// Total beginner and the intro levels wait for the player; from beginner (50%) each level is
    /// 10% faster up to full speed. A level that plays one staff only grades that staff.
    /// </summary>
    public GradingOptions WithSkillLevel(SkillLevel skill)
    {
        Skill = skill;
        Speed = skill <= SkillLevel.TotalBeginner ? 0 : Math.Min(100, 40 + 10 * (int)skill);
        var staves = SkillLevels.GetAllowedStaffNumbers(skill);
        if (staves.Count == 1) Staff = staves[0];
        return this;
    }

    /// <summary>Grades the beats of the range and the measures they touch.</summary>
    public GradingOptions WithBeatRange(BeatRange range)
    {
        BeatStart = range.BeatNumber;
        BeatStop = range.GetBeatEndNumber();
        var measures = Playable.PracticeScorePart.Staves.SelectMany(s => s.Measures)
            .Where(m => m.GetBeatEndNumber() > BeatStart && m.BeatNumber < BeatStop).Select(m => m.Id).ToList();
        MeasureStart = measures.DefaultIfEmpty(0).Min();
        MeasureStop = measures.DefaultIfEmpty(0).Max();
        return this;
    }

    /// <summary>Finds the playable again in the part, as after the options came over the wire.</summary>
    public void LoadPlayable(ScorePart part) =>
        Playable = part.AllPlayables.FirstOrDefault(p => p.PlayableIndex == PlayableIndex) ?? part;

    public static GradingOptions ForPlayable(IAmPlayable playable) =>
        new GradingOptions { Playable = playable, PlayableIndex = playable.PlayableIndex }
            .WithBeatRange(playable is IBeatSpan span ? span.GetBeatRange() : new BeatRange(0, playable.PracticeScorePart.BeatDuration));

    public override string ToString() => $"<Opts {Skill} {Speed}% {BeatRange} {MeasureRange} staff {Staff}>";
}

public static class GradingOptionsExtensions
{
    /// <summary>The whole part at total beginner.</summary>
    public static GradingOptions ToGradingOptions(this ScorePart part) => GradingOptions.ForPlayable(part);
}
