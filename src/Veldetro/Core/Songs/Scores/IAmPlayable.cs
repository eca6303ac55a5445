using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Scores;

/// <summary>Something that can be practised: a whole part (index 0), a segment (negative) or a chunk (positive).</summary>
public interface IAmPlayable
{
    ScorePart PracticeScorePart { get; }
    string PlayableId { get; }
    List<KeySignature> PracticeKeySignatures { get; }
    long PlayableIndex { get; }
    short Difficulty { get; }
    short Popularity { get; }
}

public static class Playables
{
    public static string GetPlayableUuid(this IAmPlayable playable) =>
        new PlayableIdentifier(playable.PracticeScorePart.Score?.Id, playable.PracticeScorePart.Id, playable.PlayableIndex).ToString();
}

/// <summary>Names a playable as "score:part:index".</summary>
public class PlayableIdentifier
{
    public const char Separator = ':';

    public string ScoreId { get; }
    public string ScorePartId { get; }
    public long PlayableIndex { get; }

    public PlayableIdentifier(string scoreId, string scorePartId = null, long playableIndex = 0)
    {
        ScoreId = scoreId;
        ScorePartId = scorePartId;
        PlayableIndex = playableIndex;
    }

    /// <summary>Reads "score", "score:part" or "score:part:index"; a bad index throws.</summary>
    public PlayableIdentifier(string id)
    {
        var parts = id.Split(Separator);
        ScoreId = parts[0];
        ScorePartId = parts.Length > 1 && parts[1].Length > 0 ? parts[1] : null;
        PlayableIndex = parts.Length > 2 ? long.Parse(parts[2]) : 0;
    }

    public override string ToString() => $"{ScoreId}{Separator}{ScorePartId}{Separator}{PlayableIndex}";
}
