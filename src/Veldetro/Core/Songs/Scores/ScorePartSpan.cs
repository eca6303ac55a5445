using System.Text.Json.Serialization;
using IZ.Core.Data;
using Veldetro.Core.Engraving;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores;

[Flags]
public enum SpanFlag : long
{
    None = 0,
    Start = 1L << 0,
    Stop = 1L << 1,
    Resume = 1L << 2,
    Change = 1L << 3,
    Above = 1L << 4,
    Below = 1L << 5,
    Up = 1L << 6,
    Down = 1L << 7,
    Italic = 1L << 8,
    Overline = 1L << 9,
    Underline = 1L << 10,
    LineThrough = 1L << 11,
    Line = 1L << 12,
    Symbol = 1L << 13,
    Abbreviated = 1L << 14,
    Sostenuto = 1L << 15,
    Crescendo = 1L << 16,
    Diminuendo = 1L << 17,
    Laughing = 1L << 18,
    Humming = 1L << 19,
    Hide = 1L << 20,
    Begin = 1L << 21,
    Middle = 1L << 22,
    End = 1L << 23,
    Bracket = 1L << 24,
    ShowTypeActual = 1L << 25,
    ShowTypeNormal = 1L << 26,
    ShowNumActual = 1L << 27,
    ShowNumNormal = 1L << 28,
    JumpAfterThis = 1L << 29,
    JumpAfterLast = 1L << 30,
    AfterJump = 1L << 31,
    Curved = 1L << 32,
    Double = 1L << 33,
    Solid = 1L << 34,
    Dashed = 1L << 35,
    Dotted = 1L << 36,
    Wavy = 1L << 37,
    Heading = 1L << 38,
    Bold = 1L << 39
}

/// <summary>A span that starts and stops at notes, named by their score ids.</summary>
public interface ISpanNotes : IBeatSpan
{
    string StartId { get; }
    string StopId { get; }
}

/// <summary>Something drawn over a stretch of a part (words, dynamics, slurs, jumps…) on some of its staves.</summary>
public abstract class ScorePartSpan : ApiObject, IHaveId<long>, IBeatSpan
{
    public const int MaxTextLength = 255;

    public long Id { get; set; }
    public long BeatNumber { get; set; }
    public long BeatDuration { get; set; }
    /// <summary>The staves it is drawn on; none means all of them.</summary>
    public List<long> StaffIds { get; set; } = new();
    public SpanFlag Flags { get; set; }
    public uint? Number { get; set; }
    public string Color { get; set; }
    public long? Val1 { get; set; }
    public long? Val2 { get; set; }
    public string StartId { get; set; }
    public string StopId { get; set; }
    public string Text { get; set; }

    [JsonIgnore] public ScorePart Part { get; set; }

    public string TypeName => GetType().Name;

    [JsonIgnore] public EngravingFontFace FontFace => (Flags.HasFlag(SpanFlag.Italic) ? EngravingFontFace.Italic : EngravingFontFace.Normal)
        | (Flags.HasFlag(SpanFlag.Bold) ? EngravingFontFace.Bold : EngravingFontFace.Normal);

    public override void SetParent(ApiObject parent) => Part = parent as ScorePart;

    /// <summary>False when the text had to be cut to fit.</summary>
    public bool SetSpanText(string text)
    {
        var fits = text == null || text.Length <= MaxTextLength;
        Text = fits ? text : text[..MaxTextLength];
        return fits;
    }

    /// <summary>No staff means the first; a span on no staff is on all of them.</summary>
    public bool IsSameStaff(ushort? staff) => StaffIds.Count == 0 || StaffIds.Contains(staff ?? 0);

    public override string ToString() => $"<{TypeName} #{Id} @{BeatNumber}+{BeatDuration} {Flags} {Text}>";
}
