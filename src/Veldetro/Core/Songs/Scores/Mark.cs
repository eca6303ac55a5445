using System.Text.Json.Serialization;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores;

/// <summary>The notes of one voice that start together; its id is its beat.</summary>
public class Mark : ApiObject, IHaveId<long>, IBeatSpan
{
    public long Id { get; set; }
    public ushort Voice { get; set; }
    public List<Note> Notes { get; set; } = new();
    public BeamFlags Beams { get; set; }
    public MusicClef Clef { get; set; }
    public MarkFlag Flags { get; set; }
    public DynamicSymbol Dynamics { get; set; }
    public string ChunkId { get; set; }

    [JsonIgnore] public Measure Measure { get; set; }
    [JsonIgnore] public ScoreChunk Chunk { get; set; }

    public override void SetParent(ApiObject parent) => Measure = parent as Measure;

    public long BeatNumber => Id;

    /// <summary>The longest of its notes; grace notes take no time.</summary>
    public long BeatDuration => Notes.Where(n => !n.Flags.IsGraceNote()).Select(n => n.BeatDuration).DefaultIfEmpty(0).Max();

    public long MeasureId => Measure?.Id ?? 0;

    public long MeasureStaffId => Measure?.Staff?.Id ?? 0;

    public bool HasNote => Notes.Any(n => !n.Flags.HasFlag(NoteFlag.Rest));

    public int NoteCount => Notes.Count(n => !n.Flags.HasFlag(NoteFlag.Rest));

    /// <summary>A sounding note shorter than a whole note has a stem.</summary>
    public bool HasStem => Notes.Any(n => !n.Flags.HasFlag(NoteFlag.Rest) && n.BeatFragment.HasStem());

    /// <summary>The stem of the first sounding note points down.</summary>
    public bool IsStemDown => Notes.FirstOrDefault(n => !n.Flags.HasFlag(NoteFlag.Rest))?.Flags.HasFlag(NoteFlag.StemDown) ?? false;

    public bool HasOrnament(OrnamentType type) => Notes.Any(n => n.Ornaments.Any(o => o.Type == type));

    public bool HasArticulation(ArticulationSymbol symbol) => Notes.Any(n => n.Articulation.HasFlag(symbol));

    /// <summary>The notes that sound: all but rests.</summary>
    public List<Note> PlayedNotes => Notes.Where(n => !n.Flags.HasFlag(NoteFlag.Rest)).ToList();

    /// <summary>The same for marks that sound the same pitches, whatever their length.</summary>
    public int GetPlayableHash() => PlayedNotes.Select(n => n.Pitch.ToSemitoneNumber()).Order().Aggregate(17, (h, s) => h * 31 + s);

    public string GetScoreUuid() => ModelId.CreateChildId(Measure?.GetScoreUuid(), Id.ToString());

    public override string ToString() => $"<Mark @{BeatNumber}+{BeatDuration} v{Voice} {string.Join(" ", Notes)}>";
}
