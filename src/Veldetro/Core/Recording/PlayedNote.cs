using System.Globalization;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Recording;

/// <summary>
/// A key the player pressed: its pitch, when it went down and up (in score seconds), how far off
/// its graded note it came, and the graded note or the mark it counted against.
/// </summary>
public class PlayedNote : ApiObject
{
    public short Semitone { get; set; }
    public decimal TimeStart { get; set; }
    public decimal? TimeEnd { get; set; }

    /// <summary>Seconds the attack was early (positive) or late (negative).</summary>
    public decimal Off { get; set; }

    public string GradedNoteId { get; set; }
    public string ExtraMarkId { get; set; }

    [JsonIgnore] public GradedNote GradedNote { get; set; }
    /// <summary>The attempt the note was played in, which its packed ids are relative to.</summary>
    [JsonIgnore] public string AttemptId { get; private set; }

    [JsonIgnore] public NotePitch Pitch => NotePitch.FromSemitoneNumber(Context, Semitone);

    /// <summary>The press, then the release if there was one.</summary>
    [JsonIgnore]
    public List<PlayedNoteEvent> Events =>
        TimeEnd == null ? [new(this, TimeStart, true)] : [new(this, TimeStart, true), new(this, TimeEnd.Value, false)];

    /// <summary>
    /// Reads a packed note, "semitone|start|end|off|graded note|extra mark"; the ids are relative
    /// to the attempt, and any field but the first two may be empty or left off.
    /// </summary>
    public PlayedNote(IZContext context, string packed, string attemptId)
    {
        Context = context;
        var f = packed.Split('|');
        string At(int i) => i < f.Length && f[i].Length > 0 ? f[i] : null;
        decimal Num(string s) => decimal.Parse(s, CultureInfo.InvariantCulture);
        Semitone = short.Parse(f[0], CultureInfo.InvariantCulture);
        TimeStart = Num(f[1]);
        TimeEnd = At(2) is { } end ? Num(end) : null;
        Off = At(3) is { } off ? Num(off) : 0;
        GradedNoteId = At(4) is { } g ? ModelId.CreateChildId(attemptId, g) : null;
        ExtraMarkId = At(5) is { } x ? ModelId.CreateChildId(attemptId, x) : null;
    }

    public PlayedNote(IZContext context, short semitone, decimal timeStart)
    {
        Context = context;
        Semitone = semitone;
        TimeStart = timeStart;
    }

    public void UpdateId(string attemptId) => AttemptId = attemptId;

    /// <summary>The note as read back by the packing constructor; the ids (relative to the attempt) only when asked.</summary>
    public string Pack(bool withIds)
    {
        string Num(decimal? d) => d?.ToString(CultureInfo.InvariantCulture) ?? "";
        string Rel(string id) => id != null && AttemptId != null && id.StartsWith(AttemptId + ModelId.IdSeparator) ? id[(AttemptId.Length + ModelId.IdSeparator.Length)..] : id;
        var packed = $"{Semitone}|{Num(TimeStart)}|{Num(TimeEnd)}|{Num(Off)}";
        return withIds ? $"{packed}|{Rel(GradedNoteId)}|{Rel(ExtraMarkId)}" : packed;
    }

    public override string ToString() => $"<Played {Pitch} {TimeStart}-{TimeEnd} off {Off}>";
}

public record PlayedNoteEvent(PlayedNote Note, decimal Time, bool IsPressed);
