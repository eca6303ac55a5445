using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Skills;

/// <summary>A user's skills on one instrument: per playable and per key signature.</summary>
public class UserSkillSet : ModelId
{
    public string UserId { get; set; }
    public InstrumentType Instrument { get; set; }
    public List<UserSkillSong> Songs { get; set; } = new();
    public List<UserSkillKeySignature> KeySignatures { get; set; } = new();

    public static UserSkillSet Create(IZContext context, string userId, InstrumentType instrument) =>
        new() { Context = context, Id = CreateChildId(userId, instrument.ToString()), UserId = userId, Instrument = instrument };

    public UserSkillKeySignature GetKeySignatureSkill(KeySignature key) =>
        KeySignatures.FirstOrDefault(k => k.KeySignature == key.Numeric);

    /// <summary>
    /// Counts a graded attempt at its playable. Levelling up lifts the level to one above the level
    /// played (and each key of the playable to it), levelling down drops it to one below; a repeat
    /// keeps it, or takes the level played on the first play.
    /// </summary>
    public UserSkillSong RecordAttempt(GradedAttempt attempt)
    {
        var playable = attempt.Options.Playable;
        var id = new PlayableIdentifier(attempt.ExpectedScorePartScoreId, attempt.ExpectedScorePartId, playable.PlayableIndex).ToString();
        var song = Songs.FirstOrDefault(s => s.GetPlayableUuid() == id);
        var played = attempt.Options.Skill;
        var had = song?.Skill ?? played;
        if (song == null)
        {
            song = new UserSkillSong
            {
                Context = Context, Id = CreateChildId(Id, id), ScoreId = attempt.ExpectedScorePartScoreId,
                ScorePartId = attempt.ExpectedScorePartId, PlayableIndex = playable.PlayableIndex
            };
            Songs.Add(song);
        }
        song.PlayCount++;
        song.LastPlayedAt = ZEnv.Now;
        song.Score = attempt.Score;
        song.Skill = attempt.IsLevelUp ? (SkillLevel)Math.Max((int)had, Math.Min((int)played + 1, (int)SkillLevel.Virtuoso))
            : attempt.IsLevelDown ? (SkillLevel)Math.Min((int)had, (int)played - 1)
            : had;
        if (attempt.IsLevelUp)
            foreach (var key in playable.PracticeKeySignatures)
            {
                var k = GetKeySignatureSkill(key);
                if (k == null) KeySignatures.Add(new UserSkillKeySignature { KeySignature = key.Numeric, Skill = song.Skill });
                else if (k.Skill < song.Skill) k.Skill = song.Skill;
            }
        return song;
    }
}
