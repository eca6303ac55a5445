using System.Text.Json.Serialization;
using IZ.Core.Data;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded;

/// <summary>
/// One expected note and the press that hit it. A press within the hit window of the note's time
/// can hit it; its timing is full within the perfect window and falls to nothing at the edge of
/// the hit window.
/// </summary>
public class GradedNote : GradedObject, IGradedObject
{
    public const decimal PerfectWindow = 0.02M;
    public const decimal HitWindow = 0.25M;
    public const int BasePoints = 100;

    public int NoteIndex { get; }
    [JsonIgnore] public Note ExpectedNote { get; private set; }
    [JsonIgnore] public GradedMark Mark { get; }
    [JsonIgnore] public PlayedNote PlayedNote { get; private set; }
    public short ExpectedSemitone { get; private set; }
    public decimal ExpectedAttackTime { get; private set; }
    /// <summary>Null when the release isn't graded (a tie goes on, or the player is waited for).</summary>
    public decimal? ExpectedReleaseTime { get; private set; }
    public bool IsHit { get; private set; }
    public bool IsMissed { get; internal set; }
    public int Streak { get; private set; }
    /// <summary>Times a press matched this note while grading waited at its beat (a held press, graded again, once).</summary>
    public int WaitForMeHit { get; private set; }
    private PlayedNote _waitForMePress;

    [JsonIgnore] internal GradingOptions Options { get; private set; }

    public long BeatNumber => ExpectedNote.BeatNumber;

    public override List<IGradedObject> GradedChildren => [];

    /// <summary>A note is graded by its own press; nothing below it rolls up.</summary>
    public void RollupChildren(IScoreTimeRange range = null) { }

    internal GradedNote(GradedMark mark, int index, ScorePart part, Note note, GradingOptions opts)
        : base(mark.Context, CreateChildId(mark.Id, index.ToString()))
    {
        Mark = mark;
        NoteIndex = index;
        LoadExpectedNote(part, note, opts);
    }

    internal void LoadExpectedNote(ScorePart part, Note note, GradingOptions opts)
    {
        ExpectedNote = note;
        Options = opts;
        NoteCount = 1;
        if (note == null) return;
        ExpectedSemitone = note.Pitch.ToSemitoneNumber();
        ExpectedAttackTime = part.GetTimeOfBeatNumber(note.BeatNumber);
        ExpectedReleaseTime = opts.WaitForMe || note.Flags.HasFlag(NoteFlag.TieStart) ? null : part.GetTimeOfBeatNumber(note.GetBeatEndNumber());
    }

    public static double GetTimingQuality(decimal off)
    {
        var a = Math.Abs(off);
        return a <= PerfectWindow ? 1 : a >= HitWindow ? 0 : (double)((HitWindow - a) / (HitWindow - PerfectWindow));
    }

    public bool IsInHitWindow(decimal time) => Math.Abs(ExpectedAttackTime - time) <= HitWindow;

    public bool Matches(PlayedNote note) => note.Semitone == ExpectedSemitone;

    /// <summary>Hits the note with the press, whose offset is already set, at the streak so far.</summary>
    internal void Grade(PlayedNote note, int streak)
    {
        PlayedNote = note;
        note.GradedNote = this;
        note.GradedNoteId = Id;
        IsHit = true;
        IsMissed = false;
        Streak = streak;
        if (Options.WaitForMe && _waitForMePress != note) WaitForMeHit++;
        _waitForMePress = note;
        UpdatePointScore();
    }

    /// <summary>Takes the press off the note, to grade it again.</summary>
    internal void Clear()
    {
        if (PlayedNote != null)
        {
            PlayedNote.GradedNote = null;
            PlayedNote.GradedNoteId = null;
        }
        PlayedNote = null;
        IsHit = false;
        UpdatePointScore();
    }

    /// <summary>Grading moved past the note's beat: unhit, it is missed.</summary>
    internal void OnWaitForMeAdvanced() => IsMissed = !IsHit;

    /// <summary>
    /// Timing is the attack's, or once released three parts attack to one part release; points
    /// are the base times timing, the level's multiplier and up to double for a streak of ten.
    /// </summary>
    internal void UpdatePointScore()
    {
        NotesHit = IsHit ? 1u : 0;
        TimingAttack = IsHit ? PlayedNote.Off : 0;
        TimingRelease = IsHit && PlayedNote.TimeEnd is { } end && ExpectedReleaseTime is { } release ? release - end : 0;
        var q = GetTimingQuality(TimingAttack);
        if (IsHit && PlayedNote.TimeEnd != null && ExpectedReleaseTime != null)
            q = (3 * q + GetTimingQuality(TimingRelease)) / 4;
        Accuracy = IsHit ? Bips.One : (short)0;
        Timing = IsHit ? Bips.FromFraction(q) : (short)0;
        Score = (short)((Accuracy + Timing) / 2);
        Points = IsHit ? (ulong)Math.Round(BasePoints * q * Options.DifficultyMult * (1 + Math.Min(Streak, 10) / 10.0)) : 0;
    }
}
