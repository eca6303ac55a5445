using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using IZ.Core.Data;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores;

/// <summary>
/// One instrument's music in a score: staves of measures, spans over them, its tempo and key
/// changes, and the segments it is practised in. The store's file doesn't keep it (JSON can't rebuild its notation):
/// seeds make it again, and an uploaded score imports it again from its MusicXML.
/// </summary>
[NotMapped]
public class ScorePart : ModelId, IAmPlayable
{
    public InstrumentType Instrument { get; set; }
    public List<Staff> Staves { get; set; } = new();
    public List<ScoreSegment> Segments { get; set; } = new();
    public List<ScorePartSpan> Spans { get; set; } = new();
    /// <summary>Tempo changes in beat order; each holds the whole tempo from its beat on.</summary>
    public List<ScoreTempo> Tempos { get; set; } = new();
    /// <summary>Key changes by the beat they start at.</summary>
    public SortedDictionary<long, KeySignature> KeySignatures { get; set; } = new();
    public short Difficulty { get; set; }
    public short Popularity { get; set; }
    public ScorePartTrainingPlan TrainingPlan { get; set; }

    [JsonIgnore] public Score Score { get; set; }
    public string ScoreId => Score?.Id;
    public override string OwnerId => ScoreId;

    public override void SetParent(ApiObject parent) => Score = parent as Score;

    public string GetScoreUuid() => CreateChildId(Score?.Id, Id);

    public Staff PrimaryStaff => Staves.FirstOrDefault();
    public Staff SecondaryStaff => Staves.ElementAtOrDefault(1);

    /// <summary>To the end of the last measure of the longest staff.</summary>
    public long BeatDuration => Staves.Select(s => s.Measures.LastOrDefault()?.GetBeatEndNumber() ?? 0).DefaultIfEmpty(0).Max();

    #region IAmPlayable
    [JsonIgnore] public ScorePart PracticeScorePart => this;
    [JsonIgnore] public List<KeySignature> PracticeKeySignatures => GetKeySignatures(new BeatRange(0, BeatDuration));
    public long PlayableIndex => 0;
    [JsonIgnore] public string PlayableId => GetScoreUuid();

    /// <summary>The part, then each segment followed by its chunks.</summary>
    [JsonIgnore] public IEnumerable<IAmPlayable> AllPlayables =>
        new IAmPlayable[] { this }.Concat(Segments.SelectMany(s => new IAmPlayable[] { s }.Concat(s.Chunks)));
    #endregion

    #region Training
    /// <summary>The plan's intro levels, else every intro level.</summary>
    public SkillLevel[] IntroLevels => TrainingPlan?.IntroLevels ?? SkillLevels.DefaultIntros;

    /// <summary>Its intro levels, then every level from total beginner up, easiest first.</summary>
    public SkillLevel[] AllowedLevels => IntroLevels.Concat(Enumerable.Range(0, (int)SkillLevel.Virtuoso + 1).Select(l => (SkillLevel)l)).ToArray();
    #endregion

    #region Tempo
    public ScoreTempo GetTempoAtBeatNumber(long beat) => BeatToTime.GetTempoAtBeatNumber(this, beat);

    /// <summary>The change at exactly this beat, made from the tempo in force if there is none yet.</summary>
    public ScoreTempo GetTempo(long beat)
    {
        var current = GetTempoAtBeatNumber(beat);
        if (current.BeatNumber == beat) return current;
        var tempo = current.CloneAt(beat);
        Tempos.Add(tempo);
        Tempos.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
        return tempo;
    }

    /// <summary>Sets beats a minute from the beat on; without qpb the beat's length is kept.</summary>
    public ScoreTempo SetBpm(long beat, double bpm, double? qpb = null)
    {
        var tempo = GetTempo(beat);
        tempo.Bpm = bpm;
        if (qpb != null) tempo.Qpb = (decimal)qpb.Value;
        return tempo;
    }

    public ScoreTempo SetDivisions(long beat, long divisions)
    {
        var tempo = GetTempo(beat);
        tempo.Divisions = divisions;
        return tempo;
    }

    public ScoreTempo SetTimeSignature(long beat, TimeSignature timeSignature)
    {
        var tempo = GetTempo(beat);
        tempo.TimeSignature = timeSignature;
        return tempo;
    }

    /// <summary>Copies a whole tempo change (as from another part) in at its beat.</summary>
    public ScoreTempo SetTempo(ScoreTempo tempo)
    {
        var copy = GetTempo(tempo.BeatNumber);
        copy.Bpm = tempo.Bpm;
        copy.Qpb = tempo.Qpb;
        copy.Divisions = tempo.Divisions;
        copy.TimeSignature = tempo.TimeSignature;
        return copy;
    }

    public decimal GetTimeOfBeatNumber(long beat) => BeatToTime.GetTimeOfBeatNumber(this, beat);

    public long GetBeatAtTime(decimal seconds) => BeatToTime.GetBeatAtTime(this, seconds);

    public decimal GetTimeDuration(BeatRange range) =>
        GetTimeOfBeatNumber(range.GetBeatEndNumber()) - GetTimeOfBeatNumber(range.BeatNumber);
    #endregion

    #region Keys
    public void SetKeySignature(long beat, KeySignature key) => KeySignatures[beat] = key;

    /// <summary>The key in force at the beat: the last change at or before it, else the first, else C major.</summary>
    public KeySignature GetKeySignature(long beat) =>
        KeySignatures.LastOrDefault(k => k.Key <= beat).Value ?? KeySignatures.Values.FirstOrDefault() ?? new KeySignature();

    /// <summary>The key at the range's start, then each change inside it.</summary>
    public List<KeySignature> GetKeySignatures(BeatRange range) =>
        new[] { GetKeySignature(range.BeatNumber) }
            .Concat(KeySignatures.Where(k => k.Key > range.BeatNumber && k.Key < range.GetBeatEndNumber()).Select(k => k.Value))
            .ToList();
    #endregion

    #region Spans
    /// <summary>A new span of the type at the beat, on the staves given (none: all of them).</summary>
    public TS AddSpanType<TS>(long beat, params long[] staffIds) where TS : ScorePartSpan, new()
    {
        var span = new TS { Context = Context, Id = Spans.Count, BeatNumber = beat, StaffIds = staffIds.ToList() };
        span.SetParent(this);
        Spans.Add(span);
        return span;
    }
    #endregion

    /// <summary>
    /// Cuts the imported part into segments at the import's section, heading and jump beats, and
    /// each segment into chunks at its chord and other chunk events.
    /// </summary>
    public void FinalizeImport(ScoreImport import)
    {
        Segments.Clear();
        var end = BeatDuration;
        var breaks = import.SegmentEvents.Select(e => e.BeatNumber).Where(b => b > 0 && b < end).Distinct().OrderBy(b => b).ToList();
        var beats = Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).GroupBy(m => m.BeatNumber).OrderBy(g => g.Key);
        ScoreSegment segment = null;
        foreach (var beat in beats)
        {
            var start = breaks.LastOrDefault(b => b <= beat.Key);
            if (segment == null || start > segment.BeatNumber)
            {
                segment?.SetEndBeat(start);
                segment = ScoreSegment.ForScorePart(this);
                segment.BeatNumber = segment.SegmentIdx == 0 ? 0 : start;
                foreach (var e in import.SegmentEvents.Where(e => e.BeatNumber == segment.BeatNumber))
                {
                    if (e.Section != null) segment.Section = e.Section.Value;
                    if (e.Heading != null) segment.Heading = e.Heading;
                }
                Segments.Add(segment);
            }
            segment.AddMarks(import, beat.ToArray());
        }
        segment?.SetEndBeat(end);
        foreach (var s in Segments)
        {
            s.AssignPlayableHash();
            foreach (var chunk in s.Chunks) chunk.AssignPlayableHash();
            if (!s.Validate()) import.AddWarning("Segment", $"{s} has marks outside its chunks");
        }
    }

    /// <summary>Restores the links from each child to its parent, as after loading.</summary>
    public void AssignParents()
    {
        foreach (var staff in Staves)
        {
            staff.SetParent(this);
            staff.AssignParents();
        }
        foreach (var span in Spans) span.SetParent(this);
        var marks = Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).ToList();
        foreach (var segment in Segments)
        {
            segment.ScorePart = this;
            segment.ScorePartScore = Score;
            segment.AssignParents(marks);
        }
    }

    public override string ToString() => $"<Part {GetScoreUuid()} {Instrument} x{Staves.Count}>";
}
