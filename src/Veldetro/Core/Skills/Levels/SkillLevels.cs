namespace Veldetro.Core.Skills.Levels;

/// <summary>Sets of skill levels, and the packing of intro levels into one stored number.</summary>
public static class SkillLevels
{
    /// <summary>Every intro level, easiest first.</summary>
    public static readonly SkillLevel[] DefaultIntros =
        [SkillLevel.MelodyIntro, SkillLevel.MelodyOnly, SkillLevel.SimplifiedBass, SkillLevel.Minimal];

    /// <summary>The hands introduced one at a time: the melody hand alone, then with a simplified bass.</summary>
    public static readonly SkillLevel[] LeftRightHandIntros = [SkillLevel.MelodyOnly, SkillLevel.SimplifiedBass];

    /// <summary>A level's difficulty, one unit a level (Intermediate is 3.0), so a score within the level adds its fraction on top.</summary>
    public static double ToDifficultyFraction(this SkillLevel level) => (int)level;

    /// <summary>One decimal digit per intro level, in order: [MelodyIntro, Minimal] gives 41.</summary>
    public static int PackIntroductionLevels(SkillLevel[] levels) =>
        levels.Aggregate(0, (packed, level) => packed * 10 - (int)level);

    public static SkillLevel[] UnpackIntroductionLevels(int packed) =>
        packed == 0 ? [] : packed.ToString().Select(d => (SkillLevel)(-(d - '0'))).ToArray();
}
