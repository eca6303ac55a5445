using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded;

/// <summary>One staff of an attempt: its measures in the options' measure range.</summary>
public class GradedStaff : GradedObject
{
    public long StaffIndex { get; }
    public List<GradedMeasure> GradedMeasures { get; } = new();
    [JsonIgnore] public GradedAttempt Attempt { get; }

    public override List<IGradedObject> GradedChildren => GradedMeasures.Cast<IGradedObject>().ToList();

    /// <summary>Every played note that counted on this staff, hit or extra.</summary>
    public List<PlayedNote> PlayedNotes => GradedMeasures.SelectMany(m => m.GradedMarks)
        .SelectMany(m => m.GradedNotes.Where(n => n.PlayedNote != null).Select(n => n.PlayedNote).Concat(m.ExtraNotes)).ToList();

    public GradedStaff(IZContext context, Staff staff, GradingOptions opts, GradedAttempt attempt)
        : base(context, ModelId.CreateChildId(attempt.Id, staff.Id.ToString()))
    {
        Attempt = attempt;
        StaffIndex = staff.Id;
        foreach (var m in staff.Measures.Where(m => opts.MeasureRange.ContainsValue(m.Id)))
            GradedMeasures.Add(new GradedMeasure(this, m, opts));
    }

    /// <summary>A staff read back from the store with its grades, not its measures.</summary>
    [JsonConstructor] private GradedStaff() : base(null, null) { }

    /// <summary>Links the grades back to the staff's measures, marks and notes, as after loading.</summary>
    public void LoadExpectedParts(Staff staff, GradingOptions opts)
    {
        foreach (var m in GradedMeasures)
        {
            m.ExpectedMeasure = staff.Measures.FirstOrDefault(x => x.Id == m.MeasureIndex);
            foreach (var mark in m.GradedMarks)
            {
                mark.ExpectedMark = m.ExpectedMeasure?.Marks.ElementAtOrDefault(mark.MarkIndex);
                foreach (var n in mark.GradedNotes)
                    n.LoadExpectedNote(Attempt.ExpectedScorePart, mark.ExpectedMark?.Notes.ElementAtOrDefault(n.NoteIndex), opts);
            }
        }
    }
}

public class GradedMeasure : GradedObject, IGradedObject
{
    public long MeasureIndex { get; }
    [JsonIgnore] public Measure ExpectedMeasure { get; internal set; }
    public List<GradedMark> GradedMarks { get; } = new();

    public override List<IGradedObject> GradedChildren => GradedMarks.Cast<IGradedObject>().ToList();

    public bool IsInRange(IScoreTimeRange range) => range.MeasureRange.ContainsValue(MeasureIndex);

    /// <summary>Grades the measure's marks that start in the options' beat range.</summary>
    internal GradedMeasure(GradedStaff staff, Measure measure, GradingOptions opts)
        : base(staff.Context, ModelId.CreateChildId(staff.Id, measure.Id.ToString()))
    {
        MeasureIndex = measure.Id;
        ExpectedMeasure = measure;
        for (var i = 0; i < measure.Marks.Count; i++)
            if (opts.BeatRange.ContainsBeat(measure.Marks[i]))
                GradedMarks.Add(new GradedMark(this, measure.Marks[i], i, staff.Attempt.ExpectedScorePart, opts));
    }
}

public class GradedMark : GradedObject, IGradedObject
{
    public int MarkIndex { get; }
    [JsonIgnore] public Mark ExpectedMark { get; internal set; }
    [JsonIgnore] public GradedMeasure Measure { get; }
    public List<GradedNote> GradedNotes { get; } = new();
    public List<PlayedNote> ExtraNotes { get; } = new();

    public override List<IGradedObject> GradedChildren => GradedNotes.Cast<IGradedObject>().ToList();

    uint IGradedObject.OwnExtraNotes => (uint)ExtraNotes.Count;

    /// <summary>Grades the mark's sounding notes, leaving out rests, grace notes and tied continuations.</summary>
    internal GradedMark(GradedMeasure measure, Mark mark, int index, ScorePart part, GradingOptions opts)
        : base(measure.Context, ModelId.CreateChildId(measure.Id, index.ToString()))
    {
        Measure = measure;
        MarkIndex = index;
        ExpectedMark = mark;
        for (var i = 0; i < mark.Notes.Count; i++)
        {
            var n = mark.Notes[i];
            if (n.Flags.HasFlag(NoteFlag.Rest) || n.Flags.IsGraceNote() || n.Flags.IsTiedToPriorNote()) continue;
            GradedNotes.Add(new GradedNote(this, i, part, n, opts));
        }
    }

    /// <summary>Counts a played note that matched nothing against this mark.</summary>
    public void AddExtraNote(PlayedNote note)
    {
        ExtraNotes.Add(note);
        note.ExtraMarkId = Id;
    }
}
