namespace Veldetro.Core.Skills.Levels;

/// <summary>Sets of skill levels, and the packing of intro levels into one stored number.</summary>
public static class SkillLevels
{
    /// <summary>Every intro level, easiest first.</summary>
    public static readonly SkillLevel[] DefaultIntros =
        [SkillLevel.MelodyIntro, SkillLevel.MelodyOnly, SkillLevel.SimplifiedBass, SkillLevel.Minimal];

    /// <summary>Wait-for-me play passes when it takes no longer than at this speed (percent).</summary>
    public const int SpeedToPassWaitForMe = 50;

    /// <summary>The hands introduced one at a time: the melody hand alone, then with a simplified bass.</summary>
    public static readonly SkillLevel[] LeftRightHandIntros = [SkillLevel.MelodyOnly, SkillLevel.SimplifiedBass];

    /// <summary>A level's difficulty, one unit a level (Intermediate is 3.0), so a score within the level adds its fraction on top.</summary>
    public static double ToDifficultyFraction(this SkillLevel level) => (int)level;

    /// <summary>One decimal digit per intro level, in order: [MelodyIntro, Minimal] gives 41.</summary>
    public static int PackIntroductionLevels(SkillLevel[] levels) =>
        levels.Aggregate(0, (packed, level) => packed * 10 - (int)level);

    public static SkillLevel[] UnpackIntroductionLevels(int packed) =>
        packed == 0 ? [] : packed.ToString().Select(d => (SkillLevel)(-(d - '0'))).ToArray();

    /// <summary>The first meeting with a piece, where pressing along counts more than the notes.</summary>
    public static bool IsNew(this SkillLevel level) => level == SkillLevel.MelodyIntro;

    /// <summary>From total beginner up, practice blocks run on into the next chunk.</summary>
    public static bool ShouldPadIntroOutro(this SkillLevel level) => level >= SkillLevel.TotalBeginner;

    /// <summary>The staves played at the level: the melody alone at the melody levels, else both hands.</summary>
    public static List<long> GetAllowedStaffNumbers(SkillLevel level) =>
        level <= SkillLevel.MelodyOnly ? [0] : [0, 1];

    public static SkillLevel FromDifficultyFraction(double fraction) => (SkillLevel)(int)Math.Round(fraction);
}

public static class MarkSkillLevels
{
    /// <summary>The level at which a chunk's melody is still being introduced.</summary>
    public const SkillLevel MelodyOnlyIntro = SkillLevel.MelodyIntro;
}
