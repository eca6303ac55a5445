/*
 * Models one measure of a staff: its marks, flags and barlines, with tempo, key and time signature
 * looked up from the staff's part at the measure's starting beat. Its length weighs where its
 * marks end against the meter's length, and its uuid is a child of its staff's.
 */
using System.Text.Json.Serialization;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores;

public class Measure : ApiObject, IHaveId<long>, IBeatSpan
{
    public long Id { get; set; }
    public long BeatNumber { get; set; }
    public List<Mark> Marks { get; set; } = new();
    public MeasureFlag Flags { get; set; }
    public MeasureBarStyle BarStyleLeft { get; set; }
    public MeasureBarStyle BarStyleRight { get; set; }
    public MeasureBarStyle BarStyleMiddle { get; set; }

    [JsonIgnore] public Staff Staff { get; set; }

    public override void SetParent(ApiObject parent) => Staff = parent as Staff;

    /// <summary>
    /// Staff must already be set, through SetParent, before Tempo, KeySignature, TimeSignature,
    /// BeatDuration or IsFull is read; with no staff this line throws.
    /// </summary>
    [JsonIgnore] public ScoreTempo Tempo => Staff.Part.GetTempoAtBeatNumber(BeatNumber);

    [JsonIgnore] public KeySignature KeySignature => Staff.Part.GetKeySignature(BeatNumber);

    [JsonIgnore] public TimeSignature TimeSignature => Tempo.TimeSignature;

    /// <summary>From the measure's start to the end of its last-ending mark.</summary>
    public long NoteBeatDuration => Marks.Select(m => m.GetBeatEndNumber()).DefaultIfEmpty(BeatNumber).Max() - BeatNumber;

    /// <summary>A pickup lasts as long as its notes; other measures at least the time signature's length.</summary>
    public long BeatDuration => Flags.HasFlag(MeasureFlag.Pickup) ? NoteBeatDuration : Math.Max(Tempo.MeasureBeatDuration, NoteBeatDuration);

    /// <summary>
    /// This also applies to pickups, so a pickup shorter than the meter is never full even though
    /// its BeatDuration is just its notes.
    /// </summary>
    public bool IsFull => NoteBeatDuration >= Tempo.MeasureBeatDuration;

    public string GetScoreUuid() => ModelId.CreateChildId(Staff?.GetScoreUuid(), Id.ToString());

    /// <summary>
    /// Links each mark to this measure and hands each note its mark as parent; this measure's own
    /// Staff link is set by its parent, not here.
    /// </summary>
    public void AssignParents()
    {
        foreach (var mark in Marks)
        {
            mark.SetParent(this);
            foreach (var note in mark.Notes) note.SetParent(mark);
        }
    }

    public override string ToString() => $"<Measure {Id} @{BeatNumber} x{Marks.Count}>";
}
