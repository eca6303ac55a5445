using IZ.Core.Data;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Skills.Levels;

/// <summary>A user's level at one playable (part, segment or chunk), with its last score and plays.</summary>
public class UserSkillSong : ModelId
{
    /// <summary>A score at least this good moves the level up.</summary>
    public const double LevelUpScore = 0.8;
    /// <summary>A score below this moves the level down.</summary>
    public const double LevelDownScore = 0.4;

    public string ScoreId { get; set; }
    public string ScorePartId { get; set; }
    public long PlayableIndex { get; set; }
    public SkillLevel Skill { get; set; }
    /// <summary>The last attempt's score, in bips.</summary>
    public short Score { get; set; }
    public int PlayCount { get; set; }
    public DateTime LastPlayedAt { get; set; }

    public string GetPlayableUuid() => new PlayableIdentifier(ScoreId, ScorePartId, PlayableIndex).ToString();

    public override string ToString() => $"<Skill {GetPlayableUuid()} {Skill} {Score} x{PlayCount}>";
}

/// <summary>A user's level at reading a key signature.</summary>
public class UserSkillKeySignature
{
    /// <summary>The key, as KeySignature.Numeric.</summary>
    public ushort KeySignature { get; set; }
    public SkillLevel Skill { get; set; }
}
