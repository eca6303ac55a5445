using System.Text.Json.Serialization;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Scores;

public class Staff : ApiObject, IHaveId<long>
{
    public long Id { get; set; }
    public List<Measure> Measures { get; set; } = new();
    public StaffBracket Bracket { get; set; }

    [JsonIgnore] public ScorePart Part { get; set; }

    public override void SetParent(ApiObject parent) => Part = parent as ScorePart;

    public string GetScoreUuid() => ModelId.CreateChildId(Part?.GetScoreUuid(), Id.ToString());

    /// <summary>The instrument's clef for this staff: treble on top, bass below for most.</summary>
    public MusicClef GetDefaultClef()
    {
        var options = (Part?.Instrument ?? InstrumentType.Unknown).GetClefOptions();
        return new MusicClef(options[(int)Math.Min(Id, options.Count - 1)]);
    }

    /// <summary>The clef of the last mark at or before the beat that changes it, else the default.</summary>
    public MusicClef GetClefAtBeat(long beat) =>
        Measures.SelectMany(m => m.Marks).Where(m => m.Clef != null && m.BeatNumber <= beat)
            .OrderBy(m => m.BeatNumber).LastOrDefault()?.Clef ?? GetDefaultClef();

    public void AssignParents()
    {
        foreach (var measure in Measures)
        {
            measure.SetParent(this);
            measure.AssignParents();
        }
    }

    public override string ToString() => $"<Staff {Id} x{Measures.Count}>";
}
