using System.Text.Json.Serialization;
using IZ.Core.Data;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores.Segmentation;

/// <summary>A stretch of a segment under one harmony, about a measure long: the smallest thing practised.</summary>
public class ScoreChunk : ModelId, IBeatSpan, IHarmony, IAmPlayable
{
    public long BeatNumber { get; set; }
    public long BeatDuration { get; set; }
    public string SegmentId { get; set; }
    public long PlayableIndex { get; set; }
    public KeyedChord Root { get; set; }
    public KeyedChord Bass { get; set; }
    public KeyedChord Chord { get; set; }
    public List<HarmonicAlteration> HarmonicAlterations { get; set; } = new();

    [JsonIgnore] public ScoreSegment Segment { get; set; }
    [JsonIgnore] public ScorePart PracticeScorePart => Segment?.ScorePart;
    [JsonIgnore] public string PlayableId => Id;
    [JsonIgnore] public List<KeySignature> PracticeKeySignatures => PracticeScorePart.GetKeySignatures(this.GetBeatRange());
    public short Difficulty => Segment?.Difficulty ?? 0;
    public short Popularity => Segment?.Popularity ?? 0;

    /// <summary>The bass of the harmony: a slash chord's bass, else the root.</summary>
    public NoteProperName? BassNote => (Bass ?? Root)?.RootNote;
    [JsonIgnore] public List<Mark> Marks { get; set; } = new();
    /// <summary>
    /// The chord the chunk's harmony names (a score without chord symbols: the chord its notes sound
    /// nearest), inverted as its lowest note sounds; null when it has neither.
    /// </summary>
    [JsonIgnore] public Chord ChordleChord => (Chord ?? Root ?? (PracticeScorePart?.GetKeySignature(BeatNumber) is { } key
            ? ChordMarks.ApproximateChord(key, Marks.ToArray())?.Chord : null)) is { } chord
        ? new Chord(chord, Marks.SelectMany(m => m.PlayedNotes).MinBy(n => n.Pitch.ToSemitoneNumber())?.Pitch.NoteName)
        : null;
    [JsonIgnore] public ChordMarks ChordMarks { get; set; }

    /// <summary>A chunk's id is its segment's id and its own.</summary>
    public override void SetParent(ApiObject parent)
    {
        Segment = parent as ScoreSegment;
        if (Segment?.Id != null) Id = CreateChildId(Segment.Id, Id);
    }

    /// <summary>Full once the shortest of its latest marks ends a whole measure after its start.</summary>
    public bool IsFull
    {
        get
        {
            if (!Marks.Any() || Segment?.ScorePart == null) return false;
            var latest = Marks.Max(m => m.BeatNumber);
            var end = Marks.Where(m => m.BeatNumber == latest).Min(m => m.GetBeatEndNumber());
            return end - BeatNumber >= Segment.ScorePart.GetTempoAtBeatNumber(BeatNumber).MeasureBeatDuration;
        }
    }

    /// <summary>Adds the marks it doesn't hold yet and makes them its own.</summary>
    public void AddMarks(params Mark[] marks)
    {
        foreach (var mark in marks)
        {
            if (!Marks.Contains(mark)) Marks.Add(mark);
            mark.Chunk = this;
            mark.ChunkId = Id;
        }
    }

    /// <summary>Chunks count up from 1 by their beat, so they never meet a segment's negative index.</summary>
    internal bool AssignPlayableHash()
    {
        PlayableIndex = BeatNumber + 1;
        return true;
    }

    internal void AssignParents(List<Mark> allMarks)
    {
        Marks = allMarks.Where(m => m.ChunkId == Id).ToList();
        foreach (var mark in Marks) mark.Chunk = this;
    }

    /// <summary>Every mark starts inside the chunk.</summary>
    internal bool Validate()
    {
        var outside = Marks.Where(m => !this.ContainsBeatNumber(m.BeatNumber)).ToList();
        foreach (var m in outside) IZ.Core.Contexts.ZContexts.Warning(Log, "[CHUNK] {chunk} does not hold {mark}", this, m);
        return !outside.Any();
    }

    public override string ToString() => $"<Chunk {Id} @{BeatNumber}+{BeatDuration} {Root} x{Marks.Count}>";
}
