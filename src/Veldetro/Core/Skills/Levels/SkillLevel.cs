namespace Veldetro.Core.Skills.Levels;

/// <summary>How well a player plays something; the negative levels introduce a piece step by step.</summary>
public enum SkillLevel
{
    MelodyIntro = -4,
    MelodyOnly = -3,
    SimplifiedBass = -2,
    Minimal = -1,
    TotalBeginner = 0,
    Beginner = 1,
    LowerIntermediate = 2,
    Intermediate = 3,
    UpperIntermediate = 4,
    Advanced = 5,
    Expert = 6,
    Master = 7,
    Virtuoso = 8,
    WholeMeasurePlay = 9
}
